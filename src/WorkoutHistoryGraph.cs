/* Displays sets/reps information for Strength technique within a workout */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Mooseworks.GI;

namespace renravex
{
	/// <summary>
	/// Shows two charts for one strength technique, weight above and sets and reps below, built
	/// from comma-separated workout records read from a history file and a today file, filtered by
	/// user, technique and time period.
	/// </summary>
	public class WorkoutHistoryGraph : System.Windows.Forms.Form
	{
		private graph mygraph = new graph (); //constants for displaying graphs
		private ppcDb pdb = new ppcDb (); //used to get file names
		/// <summary>
		/// Matched against the first field of each record; a null value matches only records whose
		/// username equals aTechnique.NO_USER.
		/// </summary>
		string cur_user;
		private System.Windows.Forms.MainMenu mainMenu1;
		/// <summary>
		/// Inclusive lower bound on a record's date in both readers; it is ignored when the period
		/// is ETERNITY, and it is set from the selected period before any file is read.
		/// </summary>
		DateTime startdate;
		/// <summary>
		/// Stays null until a technique is selected; while it is null, get_technique_info adds no
		/// points.
		/// </summary>
		string sel_technique = null; // which technique to display

		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage GraphtabPage1;
		private System.Windows.Forms.TabPage SettingstabPage2;
		private System.Windows.Forms.ComboBox durationCB;
		private System.Windows.Forms.Label label1;
		private Mooseworks.GI.Graph WeightGraph;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox TechniqueNameCB;
		private Mooseworks.GI.Graph SetsRepsGraph;

		/// <summary>
		/// Read only by the Load handler, which uses it to skip a second load.
		/// </summary>
		private bool data_loaded = false;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public WorkoutHistoryGraph (string ucur_user)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent ();

			cur_user = ucur_user;

			durationCB.Items.Add (mygraph.LAST7DAYS);
			durationCB.Items.Add (mygraph.LAST30DAYS);
			durationCB.Items.Add (mygraph.LAST6MONTHS);
			durationCB.Items.Add (mygraph.LASTYEAR);
			durationCB.Items.Add (mygraph.ETERNITY);
			// Setting the index raises durationCB_SelectedIndexChanged here in the constructor,
			// which loads techniques, draws the first chart and sets data_loaded, so the Load
			// handler then returns early unless no technique was found.
			durationCB.SelectedIndex = 0; //select last 7 and display
			mygraph.sel_howfarback = mygraph.LAST7DAYS; 
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose ();
			}
			base.Dispose (disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.GraphtabPage1 = new System.Windows.Forms.TabPage();
			this.SetsRepsGraph = new Mooseworks.GI.Graph();
			this.WeightGraph = new Mooseworks.GI.Graph();
			this.SettingstabPage2 = new System.Windows.Forms.TabPage();
			this.label2 = new System.Windows.Forms.Label();
			this.TechniqueNameCB = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.durationCB = new System.Windows.Forms.ComboBox();
			this.tabControl1.SuspendLayout();
			this.GraphtabPage1.SuspendLayout();
			this.SettingstabPage2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.GraphtabPage1);
			this.tabControl1.Controls.Add(this.SettingstabPage2);
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(240, 268);
			this.tabControl1.TabIndex = 0;
			// 
			// GraphtabPage1
			// 
			this.GraphtabPage1.Controls.Add(this.SetsRepsGraph);
			this.GraphtabPage1.Controls.Add(this.WeightGraph);
			this.GraphtabPage1.Location = new System.Drawing.Point(0, 0);
			this.GraphtabPage1.Name = "GraphtabPage1";
			this.GraphtabPage1.Size = new System.Drawing.Size(240, 245);
			this.GraphtabPage1.Text = "Graph";
			// 
			// SetsRepsGraph
			// 
			this.SetsRepsGraph.BackgroundImage = null;
			this.SetsRepsGraph.Border = new Mooseworks.GI.Border(System.Windows.Forms.BorderStyle.Fixed3D, System.Drawing.Color.Black, System.Drawing.Color.LightGray, 1);
			this.SetsRepsGraph.Legend = new Mooseworks.GI.Legend(true, new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular), System.Drawing.Color.Black, System.Drawing.Color.Empty, Mooseworks.GI.LegendPlacement.Left, Mooseworks.GI.LegendSymbol.X);
			this.SetsRepsGraph.Location = new System.Drawing.Point(0, 118);
			this.SetsRepsGraph.MajorGrid = new Mooseworks.GI.Grid(false, false, System.Drawing.Color.Gray, 1);
			this.SetsRepsGraph.Markers = new Mooseworks.GI.Marker[] {new Mooseworks.GI.Marker(System.Drawing.Color.Black, false), new Mooseworks.GI.Marker(System.Drawing.Color.Black, false)};
			this.SetsRepsGraph.MinorGrid = new Mooseworks.GI.Grid(false, false, System.Drawing.Color.Gray, 1);
			this.SetsRepsGraph.Name = "SetsRepsGraph";
			this.SetsRepsGraph.PlotBackgroundColor = System.Drawing.Color.Linen;
			this.SetsRepsGraph.PlotBackgroundImage = null;
			this.SetsRepsGraph.Plots = new Mooseworks.GI.Plot[] {new Mooseworks.GI.Plot(System.Drawing.Color.Red, true, Mooseworks.GI.PlotType.Line, "Reps", 0, Mooseworks.GI.Symbol.X, null, 1, 0, 10, System.Drawing.Color.Red, System.Drawing.Color.Red, false, false), new Mooseworks.GI.Plot(System.Drawing.Color.RoyalBlue, true, Mooseworks.GI.PlotType.Line, "Sets", 0, Mooseworks.GI.Symbol.X, null, 1, 0, 10, System.Drawing.Color.Red, System.Drawing.Color.Red, false, false)};
			this.SetsRepsGraph.Size = new System.Drawing.Size(237, 129);
			this.SetsRepsGraph.TabIndex = 1;
			this.SetsRepsGraph.Title = new Mooseworks.GI.Title(true, "", new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular), System.Drawing.Color.Black);
			this.SetsRepsGraph.XAxis = new Mooseworks.GI.XAxis(0, 10, new System.DateTime(2006, 10, 5, 10, 20, 20, 807), new System.DateTime(2006, 10, 5, 10, 30, 20, 807), 4, 4, System.Drawing.Color.Red, System.Drawing.Color.Black, System.Drawing.Color.Black, System.Drawing.Color.Black, new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular), new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular), 1, "", "h:mm:ss", Mooseworks.GI.LabelFormat.General, Mooseworks.GI.AxisType.Linear, true, false);
			this.SetsRepsGraph.XAxisScrollbar = new Mooseworks.GI.AxisScrollbar(Mooseworks.GI.ScrollMode.None, 0, 10);
			this.SetsRepsGraph.YLeftAxis = new Mooseworks.GI.YAxis(0, 10, new System.DateTime(2006, 10, 5, 10, 20, 20, 944), new System.DateTime(2006, 10, 5, 10, 30, 20, 944), 4, 4, System.Drawing.Color.Red, System.Drawing.Color.Black, System.Drawing.Color.Black, System.Drawing.Color.Black, new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular), new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular), 1, "", "h:mm:ss", Mooseworks.GI.LabelFormat.General, Mooseworks.GI.AxisType.Linear, true, Mooseworks.GI.AxisPlacement.Left);
			this.SetsRepsGraph.YLeftAxisScrollbar = new Mooseworks.GI.AxisScrollbar(Mooseworks.GI.ScrollMode.None, 0, 10);
			this.SetsRepsGraph.YRightAxis = new Mooseworks.GI.YAxis(0, 10, new System.DateTime(2006, 10, 5, 10, 20, 20, 944), new System.DateTime(2006, 10, 5, 10, 30, 20, 944), 4, 4, System.Drawing.Color.Red, System.Drawing.Color.Black, System.Drawing.Color.Black, System.Drawing.Color.Black, new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular), new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular), 1, "", "h:mm:ss", Mooseworks.GI.LabelFormat.General, Mooseworks.GI.AxisType.Linear, false, Mooseworks.GI.AxisPlacement.Right);
			this.SetsRepsGraph.YRightAxisScrollbar = new Mooseworks.GI.AxisScrollbar(Mooseworks.GI.ScrollMode.None, 0, 10);
			// 
			// WeightGraph
			// 
			this.WeightGraph.BackgroundImage = null;
			this.WeightGraph.Border = new Mooseworks.GI.Border(System.Windows.Forms.BorderStyle.Fixed3D, System.Drawing.Color.Black, System.Drawing.Color.LightGray, 1);
			this.WeightGraph.Legend = new Mooseworks.GI.Legend(false, new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular), System.Drawing.Color.Black, System.Drawing.Color.Empty, Mooseworks.GI.LegendPlacement.Left, Mooseworks.GI.LegendSymbol.X);
			this.WeightGraph.Location = new System.Drawing.Point(3, 3);
			this.WeightGraph.MajorGrid = new Mooseworks.GI.Grid(false, false, System.Drawing.Color.Gray, 1);
			this.WeightGraph.Markers = new Mooseworks.GI.Marker[] {new Mooseworks.GI.Marker(System.Drawing.Color.Black, false), new Mooseworks.GI.Marker(System.Drawing.Color.Black, false)};
			this.WeightGraph.MinorGrid = new Mooseworks.GI.Grid(false, false, System.Drawing.Color.Gray, 1);
			this.WeightGraph.Name = "WeightGraph";
			this.WeightGraph.PlotBackgroundColor = System.Drawing.Color.Linen;
			this.WeightGraph.PlotBackgroundImage = null;
			this.WeightGraph.Plots = new Mooseworks.GI.Plot[] {new Mooseworks.GI.Plot(System.Drawing.Color.Red, true, Mooseworks.GI.PlotType.Line, "Label 1", 0, Mooseworks.GI.Symbol.X, null, 1, 0, 10, System.Drawing.Color.Red, System.Drawing.Color.Red, false, false), new Mooseworks.GI.Plot(System.Drawing.Color.RoyalBlue, true, Mooseworks.GI.PlotType.Line, "Label 2", 0, Mooseworks.GI.Symbol.X, null, 1, 0, 10, System.Drawing.Color.Red, System.Drawing.Color.Red, false, false), new Mooseworks.GI.Plot(System.Drawing.Color.Purple, true, Mooseworks.GI.PlotType.Line, "Label 3", 0, Mooseworks.GI.Symbol.X, null, 1, 0, 10, System.Drawing.Color.Red, System.Drawing.Color.Red, false, false), new Mooseworks.GI.Plot(System.Drawing.Color.Turquoise, true, Mooseworks.GI.PlotType.Line, "Label 4", 0, Mooseworks.GI.Symbol.X, null, 1, 0, 10, System.Drawing.Color.Red, System.Drawing.Color.Red, false, false), new Mooseworks.GI.Plot(System.Drawing.Color.Magenta, true, Mooseworks.GI.PlotType.Line, "Label 5", 0, Mooseworks.GI.Symbol.X, null, 1, 0, 10, System.Drawing.Color.Red, System.Drawing.Color.Red, false, false), new Mooseworks.GI.Plot(System.Drawing.Color.Aqua, true, Mooseworks.GI.PlotType.Line, "Label 6", 0, Mooseworks.GI.Symbol.X, null, 1, 0, 10, System.Drawing.Color.Red, System.Drawing.Color.Red, false, false), new Mooseworks.GI.Plot(System.Drawing.Color.CadetBlue, true, Mooseworks.GI.PlotType.Line, "Label 7", 0, Mooseworks.GI.Symbol.X, null, 1, 0, 10, System.Drawing.Color.Red, System.Drawing.Color.Red, false, false), new Mooseworks.GI.Plot(System.Drawing.Color.LightSlateGray, true, Mooseworks.GI.PlotType.Line, "Label 8", 0, Mooseworks.GI.Symbol.X, null, 1, 0, 10, System.Drawing.Color.Red, System.Drawing.Color.Red, false, false), new Mooseworks.GI.Plot(System.Drawing.Color.Orange, true, Mooseworks.GI.PlotType.Line, "Label 9", 0, Mooseworks.GI.Symbol.X, null, 1, 0, 10, System.Drawing.Color.Red, System.Drawing.Color.Red, false, false), new Mooseworks.GI.Plot(System.Drawing.Color.Black, true, Mooseworks.GI.PlotType.Line, "Label 10", 0, Mooseworks.GI.Symbol.X, null, 1, 0, 10, System.Drawing.Color.Red, System.Drawing.Color.Red, false, false), new Mooseworks.GI.Plot(System.Drawing.Color.DarkKhaki, true, Mooseworks.GI.PlotType.Line, "Label 11", 0, Mooseworks.GI.Symbol.X, null, 1, 0, 10, System.Drawing.Color.Red, System.Drawing.Color.Red, false, false), new Mooseworks.GI.Plot(System.Drawing.Color.Green, true, Mooseworks.GI.PlotType.Line, "Label 12", 0, Mooseworks.GI.Symbol.X, null, 1, 0, 10, System.Drawing.Color.Red, System.Drawing.Color.Red, false, false)};
			this.WeightGraph.Size = new System.Drawing.Size(230, 120);
			this.WeightGraph.TabIndex = 0;
			this.WeightGraph.Title = new Mooseworks.GI.Title(true, "", new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular), System.Drawing.Color.Black);
			this.WeightGraph.XAxis = new Mooseworks.GI.XAxis(0, 10, new System.DateTime(2006, 10, 5, 10, 20, 20, 807), new System.DateTime(2006, 10, 5, 10, 30, 20, 807), 4, 4, System.Drawing.Color.Red, System.Drawing.Color.Black, System.Drawing.Color.Black, System.Drawing.Color.Black, new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular), new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular), 1, "", "h:mm:ss", Mooseworks.GI.LabelFormat.General, Mooseworks.GI.AxisType.Linear, true, false);
			this.WeightGraph.XAxisScrollbar = new Mooseworks.GI.AxisScrollbar(Mooseworks.GI.ScrollMode.None, 0, 10);
			this.WeightGraph.YLeftAxis = new Mooseworks.GI.YAxis(0, 10, new System.DateTime(2006, 10, 5, 10, 20, 20, 944), new System.DateTime(2006, 10, 5, 10, 30, 20, 944), 4, 4, System.Drawing.Color.Red, System.Drawing.Color.Black, System.Drawing.Color.Black, System.Drawing.Color.Black, new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular), new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular), 1, "", "h:mm:ss", Mooseworks.GI.LabelFormat.General, Mooseworks.GI.AxisType.Linear, true, Mooseworks.GI.AxisPlacement.Left);
			this.WeightGraph.YLeftAxisScrollbar = new Mooseworks.GI.AxisScrollbar(Mooseworks.GI.ScrollMode.None, 0, 10);
			this.WeightGraph.YRightAxis = new Mooseworks.GI.YAxis(0, 10, new System.DateTime(2006, 10, 5, 10, 20, 20, 944), new System.DateTime(2006, 10, 5, 10, 30, 20, 944), 4, 4, System.Drawing.Color.Red, System.Drawing.Color.Black, System.Drawing.Color.Black, System.Drawing.Color.Black, new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular), new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular), 1, "", "h:mm:ss", Mooseworks.GI.LabelFormat.General, Mooseworks.GI.AxisType.Linear, false, Mooseworks.GI.AxisPlacement.Right);
			this.WeightGraph.YRightAxisScrollbar = new Mooseworks.GI.AxisScrollbar(Mooseworks.GI.ScrollMode.None, 0, 10);
			// 
			// SettingstabPage2
			// 
			this.SettingstabPage2.Controls.Add(this.label2);
			this.SettingstabPage2.Controls.Add(this.TechniqueNameCB);
			this.SettingstabPage2.Controls.Add(this.label1);
			this.SettingstabPage2.Controls.Add(this.durationCB);
			this.SettingstabPage2.Location = new System.Drawing.Point(0, 0);
			this.SettingstabPage2.Name = "SettingstabPage2";
			this.SettingstabPage2.Size = new System.Drawing.Size(232, 263);
			this.SettingstabPage2.Text = "Settings";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(75, 28);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(78, 20);
			this.label2.Text = "Technique";
			// 
			// TechniqueNameCB
			// 
			this.TechniqueNameCB.Location = new System.Drawing.Point(22, 64);
			this.TechniqueNameCB.Name = "TechniqueNameCB";
			this.TechniqueNameCB.Size = new System.Drawing.Size(211, 22);
			this.TechniqueNameCB.TabIndex = 2;
			this.TechniqueNameCB.SelectedIndexChanged += new System.EventHandler(this.TechniqueNameCB_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(60, 112);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(119, 20);
			this.label1.Text = "Time period to view";
			// 
			// durationCB
			// 
			this.durationCB.Location = new System.Drawing.Point(47, 148);
			this.durationCB.Name = "durationCB";
			this.durationCB.Size = new System.Drawing.Size(141, 22);
			this.durationCB.TabIndex = 0;
			this.durationCB.SelectedIndexChanged += new System.EventHandler(this.durationCB_SelectedIndexChanged);
			// 
			// WorkoutHistoryGraph
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.tabControl1);
			this.Menu = this.mainMenu1;
			this.Name = "WorkoutHistoryGraph";
			this.Text = "Strength Training History";
			this.Load += new System.EventHandler(this.WorkoutHistoryGraph_Load);
			this.tabControl1.ResumeLayout(false);
			this.GraphtabPage1.ResumeLayout(false);
			this.SettingstabPage2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/* add2ChoiceBox - add newitem to choicebox if not already there.
		 * selects first entry in box if necessary.
		 */
		private void add2ChoiceBox (ComboBox CB, string data)
		{
			int num_items = CB.Items.Count;
			string olditem;

			// Items are compared as strings by value, so a technique that appears in many records
			// is listed once.
			for (int i = 0; i < num_items; i++) {
				olditem = (string) CB.Items [i];
				if (data.Equals (olditem)) {
					return;
				}
			}

			CB.Items.Add (data); 
			// Each new addition moves the selection back to the first item, so the first technique
			// read stays selected; the first addition changes the selection from none to item 0,
			// which raises TechniqueNameCB_SelectedIndexChanged.
			CB.SelectedIndex = 0; 
		}

		/* load_technique_from_hist - used to load workout names
		 * into combo choice box.
		 */
		private void load_technique_from_hist (string filename)
		{
			string sdfullpath = pdb.getDbDir (filename);
					
			// A null path means the file is unavailable, and nothing is added to the box.
			if (sdfullpath == null) {
				return;
			}
					
			StreamReader sr = null;
				
			try  {
				sr = new StreamReader (sdfullpath);
						
				// Each field is read one character at a time into this buffer, and read counts the
				// characters of the current field; a field of 500 characters or more throws, and
				// the catch below ends the read.
				int len = 500;
				int read = 0;
				int field = 0;
				aTechnique at = new aTechnique ();
				string username = null;
				char[] charbuf = new char [len];
						
				while ((sr.Peek () >=0))  {
					sr.Read (charbuf, read, 1);
							
					// Every field, including the last one of a record, ends with a comma, so a
					// record is eight comma-terminated fields; the comma itself is not counted in
					// the field's length.
					if (charbuf [read] == ',') {
						++ field;
						charbuf [read] = '\0';
								
						if (field ==1) {   // username
							int offset = 0;
							// The line break after a record's eighth comma lands at the start of
							// the next username, so up to two leading CR or LF characters are
							// skipped; "\r\nbob" gives offset 2 and username "bob".
							if ((charbuf [0] =='\r') || (charbuf [0] == '\n')) {
								++ offset; //skip cr/nl
							}
							if ((charbuf [1] =='\r') || (charbuf [1] == '\n')) {
								++ offset; //skip cr/nl
							}
									
							username = new string (charbuf, offset, read-offset);
						}
						else if (field ==2) {
							at.techniqueName = new string (charbuf, 0,read);
						}
						else if (field ==3) {
							at.WeightValue = new string (charbuf, 0,read);
						}
						else if (field ==4) {
							at.Units = new string (charbuf, 0, read);
						}
						else if (field ==5) {
							at.Sets = new string (charbuf, 0, read);
						}
						else if (field ==6) {
							at.Reps = new string (charbuf, 0, read);
						}
						else if (field ==7) {
							at.equipmentName = new string (charbuf, 0, read);
						}
						else if (field==8) {
								// Resetting the counter makes the next comma close a new record's
								// username.
								field = 0;
							at.WorkoutDate = new string (charbuf, 0, read);
								
							// The date must hold a four-digit year at position 0, a two-digit
							// month at position 5 and a two-digit day at position 8, with any
							// single character between them; any other layout throws and stops the
							// read.
							int yr = int.Parse (at.WorkoutDate.Substring (0, 4));
							int mo = int.Parse (at.WorkoutDate.Substring (5, 2));
							int day = int.Parse (at.WorkoutDate.Substring (8, 2));
							DateTime thisday = new DateTime (yr, mo, day);
									
							// A technique is listed only if at least one of the current user's
							// records falls in the selected period.
							if (mygraph.sel_howfarback.Equals (mygraph.ETERNITY) || (thisday >=startdate)) {
								if (username.Equals (cur_user) || ((cur_user == null) && username.Equals (at.NO_USER))) { 
									add2ChoiceBox (TechniqueNameCB, at.techniqueName);
								}
							}
						}

						read = 0;
					}
					else {
						++ read;
					} //if char == ','
				} // while more chars
						
				sr.Close ();
			}
			catch {
				// Any read or parse failure ends the scan quietly; techniques already added stay
				// in the box.
				if (sr != null) {
					sr.Close ();
				}
			}
		} // load_technique_from_hist
		/* add_to_chart - converts from strings to graphable values.
		 * null converts to zero.
		 */
		void add_to_chart (string data_point_str, ArrayList al)
		{
			double data_point_val;

			// A missing value or the literal "NULL" plots as zero; any other text goes through
			// double.Parse, which throws on non-numeric text and ends the caller's read.
			if ((data_point_str == null) || (data_point_str.Equals ("NULL"))) {
				data_point_val = 0;
			}
			else {
				data_point_val = double.Parse (data_point_str);
			}

			al.Add (data_point_val);
		}



		/* get_technique_info - read in all workout techniques from
		 * specified file, pull out those within a user-specified series,
		 * and add it to arraylist for future graphing.
		 */
		public void get_technique_info (string filename, ArrayList sets_al, ArrayList reps_al, ArrayList weight_al)
		{
			// Uses the same record layout and parsing as load_technique_from_hist; only records of
			// sel_technique for the current user within the period add points, one to each list,
			// in file order.
			string sdfullpath = pdb.getDbDir (filename);
					
			if (sdfullpath == null) {
				return;
			}
					
			StreamReader sr = null;
				
			try  {
				sr = new StreamReader (sdfullpath);
						
				int len = 500;
				int read = 0;
				int field = 0;
				aTechnique at = new aTechnique ();
				string username = null;
				char[] charbuf = new char [len];
						
				while ((sr.Peek () >=0))  {
					sr.Read (charbuf, read, 1);
							
					if (charbuf [read] == ',') {
						++ field;
						charbuf [read] = '\0';
								
						if (field ==1) {   // username
							int offset = 0;
							if ((charbuf [0] =='\r') || (charbuf [0] == '\n')) {
								++ offset; //skip cr/nl
							}
							if ((charbuf [1] =='\r') || (charbuf [1] == '\n')) {
								++ offset; //skip cr/nl
							}
									
							username = new string (charbuf, offset, read-offset);
						}
						else if (field ==2) {
							at.techniqueName = new string (charbuf, 0,read);
						}
						else if (field ==3) {
							at.WeightValue = new string (charbuf, 0,read);
						}
						else if (field ==4) {
							at.Units = new string (charbuf, 0, read);
						}
						else if (field ==5) {
							at.Sets = new string (charbuf, 0, read);
						}
						else if (field ==6) {
							at.Reps = new string (charbuf, 0, read);
						}
						else if (field ==7) {
							at.equipmentName = new string (charbuf, 0, read);
						}
						else if (field==8) {
							field = 0;
							// The date is parsed only for records of the matching technique, so a
							// malformed date in another technique's record does not stop this
							// read.
							if ((sel_technique != null) && (at.techniqueName.Equals (sel_technique))) {
								at.WorkoutDate = new string (charbuf, 0, read);
								
								int yr = int.Parse (at.WorkoutDate.Substring (0, 4));
								int mo = int.Parse (at.WorkoutDate.Substring (5, 2));
								int day = int.Parse (at.WorkoutDate.Substring (8, 2));
								DateTime thisday = new DateTime (yr, mo, day);
									
								if (mygraph.sel_howfarback.Equals (mygraph.ETERNITY) || (thisday >=startdate)) {
									if (username.Equals (cur_user) || ((cur_user == null) && username.Equals (at.NO_USER))) { 

										mygraph.getLabel (thisday);
										// The row's three values are converted before any is added,
										// so a value that is not a number adds none and the three
										// lists always have the same length.
										ArrayList row = new ArrayList ();
										add_to_chart (at.Sets, row);
										add_to_chart (at.Reps, row);
										add_to_chart (at.WeightValue, row);
										sets_al.Add (row [0]);
										reps_al.Add (row [1]);
										weight_al.Add (row [2]);
									} // if current user
								} // if in right timeframe
							} // if right technique
						}

						read = 0;
					}
					else {
						++ read;
					} //if char == ','
				} // while more chars
						
				sr.Close ();
			}
			catch {
				if (sr != null) {
					sr.Close ();
				}
			}
		} // get_technique_info
		
		//displays the chart for this workout selection
		private void display_data (string howfarbacktogo)
		{
			// The period is set first, so both readers use the new start date.
			startdate = mygraph.getStartDate (howfarbacktogo);
			mygraph.sel_howfarback = howfarbacktogo;

			this.Text = "Strength History ";

			// Create a data source for the chart.
			ArrayList sets_al = new ArrayList ();
			ArrayList reps_al = new ArrayList ();
			ArrayList weight_al = new ArrayList ();
			// Each list starts with one zero point, so every chart has at least one value and
			// begins at zero even when no record matches; two matching records give total_elements
			// 3.
			sets_al.Add ((double) 0);
			reps_al.Add ((double) 0);
			weight_al.Add ((double) 0);
					
			// The history file is read before today's file, so its points come before today's
			// points on the chart.
			get_technique_info (pdb.STRENGTHTRAINING_HIST_FILENAME, sets_al, reps_al, weight_al);
			get_technique_info (pdb.STRENGTH_TRAINING_TODAY_FILENAME, sets_al, reps_al, weight_al);

			WeightGraph.SuspendLayout ();
			SetsRepsGraph.SuspendLayout ();

			WeightGraph.YLeftAxis.Label = "Weight";
			SetsRepsGraph.YLeftAxis.Label = "Count";
			WeightGraph.Title.Text = sel_technique;
			SetsRepsGraph.Title.Text = sel_technique;


			WeightGraph.Clear ();
			WeightGraph.XAxis.MajorTickCount = 1;
			SetsRepsGraph.Clear ();
			SetsRepsGraph.XAxis.MajorTickCount = 1;	
					
			WeightGraph.XAxis.LabelFormat = LabelFormat.Date;
			DateTime midpoint = mygraph.getMidPoint (startdate, DateTime.Today);
			// Only three x labels are set: the start date, the midpoint and today; the graphs
			// receive no per-point dates, only y values.
			string[] mylabels = {(startdate.Date.ToShortDateString()), midpoint.Date.ToShortDateString(), DateTime.Today.Date.ToShortDateString()};
			WeightGraph.XLabels = mylabels;
			SetsRepsGraph.XAxis.LabelFormat = LabelFormat.Date;
			SetsRepsGraph.XLabels = mylabels;
			// Only the first weight plot and the first two sets/reps plots receive data; their
			// names are reset here to match the rows filled below.
			WeightGraph.Plots[0].PlotType = PlotType.Spline;
			WeightGraph.Plots[0].Symbol = Symbol.None;
			SetsRepsGraph.Plots[0].PlotType = PlotType.Spline;
			SetsRepsGraph.Plots[0].Symbol = Symbol.None;
			SetsRepsGraph.Plots[0].Name = "Reps";
			SetsRepsGraph.Plots[1].PlotType = PlotType.Spline;
			SetsRepsGraph.Plots[1].Symbol = Symbol.None;
			SetsRepsGraph.Plots[1].Name = "Sets";

			WeightGraph.XAxisAutoScale = true;
			SetsRepsGraph.XAxisAutoScale = true;
					
			int total_elements = sets_al.Count;
				
			// Row 0 of the weight array holds weights; in the sets/reps array, row 0 holds reps
			// and row 1 holds sets, matching the plot names "Reps" and "Sets".
			double [,] weight_yvals = new double [1,total_elements];
			double [,] sets_reps_yvals = new double [2,total_elements];
				
			for (int i = 0; i < total_elements; ++ i) {
				weight_yvals [0, i] = (double) weight_al [i];
				sets_reps_yvals [0, i] = (double) reps_al [i];
				sets_reps_yvals [1, i] = (double) sets_al [i];
			}
 
			WeightGraph.YValues = weight_yvals;
			SetsRepsGraph.YValues = sets_reps_yvals;
					
			WeightGraph.ResumeLayout ();
			SetsRepsGraph.ResumeLayout ();
		}

		/* WorkoutHistoryGraph_Load 
		 * sets up Technique combo box
		 */
		private void WorkoutHistoryGraph_Load(object sender, System.EventArgs e)
		{
			// This is true when the constructor's duration selection has already loaded and drawn
			// everything; with no technique listed the load runs on to say there is no data.
			if (data_loaded && TechniqueNameCB.Items.Count > 0) {
				return;
			}

			// add2ChoiceBox skips names already listed, so scanning both files again adds no
			// duplicates.
			load_technique_from_hist (pdb.STRENGTHTRAINING_HIST_FILENAME);
			load_technique_from_hist (pdb.STRENGTH_TRAINING_TODAY_FILENAME);
			
			if (TechniqueNameCB.Items.Count <=0) {
				MessageBox.Show ("You have not yet entered any workouts - so there is no data to graph.", "No Data");
			}
			else {	
				// add2ChoiceBox left item 0 selected, so the first technique read is charted.
				sel_technique = (string) TechniqueNameCB.SelectedItem;
				display_data (mygraph.sel_howfarback);
			}

			data_loaded = true;
		}

		/* TechniqueNameCB_SelectedIndexChanged - user wants to see a
		 * workout on display.
		 */
		private void TechniqueNameCB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Redraws with the current period; only the technique changes.
			sel_technique = (string)TechniqueNameCB.SelectedItem;
			display_data (mygraph.sel_howfarback);
		}

		/* durationCB_SelectedIndexChanged - user wants to see different duration.
		 * (last 30 days, etc.)
		 */
		private void durationCB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string howfarbacktogo = (string) durationCB.SelectedItem;
			mygraph.sel_howfarback = howfarbacktogo;
			startdate = mygraph.getStartDate (howfarbacktogo);
			// Clearing the box first means it lists only techniques with records in the new
			// period.
			TechniqueNameCB.Items.Clear ();
			data_loaded = false;
			load_technique_from_hist (pdb.STRENGTHTRAINING_HIST_FILENAME);
			load_technique_from_hist (pdb.STRENGTH_TRAINING_TODAY_FILENAME);
			data_loaded = true;

			// sel_technique is not set here; it keeps its last value, including any value set by
			// the technique box's handler while the list was refilled.
			display_data (howfarbacktogo);
		}
	} 
}
