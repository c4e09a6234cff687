/*
 * Shows one user's fitness test history as a sortable grid and a bar graph. The constructor fills
 * the test picker and builds a three-column string table. The Load event then calls loadTable,
 * which reads the history file and then today's file through getFitTestHist. That pass fills the
 * table and two lists, one of results and one of seconds, which become the graph's Y values. The
 * loading_data flag makes sorting and test-picker changes do nothing until the first loadTable
 * finishes; after that, picking a test reloads everything, and the sort combo boxes or header
 * clicks re-sort the table's default view.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using Resco.Controls.SmartGrid;
using Mooseworks.GI;


namespace renravex
{
	public class FitTestRep1 : Form
	{
		/// <summary>
		/// Records are shown when their user field equals this value; when it is null, records
		/// whose user is at.NO_USER are shown instead.
		/// </summary>
		private string cur_user;
		private bool is_eval_version;
		/// <summary>
		/// Either "ASC" or "DESC", appended to the column name in sortTable.
		/// </summary>
		private string SortOrder;
		private graph mygraph = new graph ();
		/// <summary>
		/// The test name being shown; it starts as SELECT_TEST, which loadTable treats as no test
		/// and reads no files for.
		/// </summary>
		private string FitTstToView;
		private FitTestCls ftst = new FitTestCls ();
		/// <summary>
		/// Set from matching records in getFitTestHist and used as the first X-axis label; if no
		/// record matches, it keeps its earlier value, which is default(DateTime) on the first
		/// load.
		/// </summary>
		private DateTime startdate;
		/// <summary>
		/// Stays true from construction until the end of the first loadTable, so events raised
		/// while the form is being set up return early.
		/// </summary>
		private bool loading_data = true;
		private string yaxislbl;
		/// <summary>
		/// Legend name for plot 0: the parsed units when there are any, otherwise the value from
		/// getDfltUnits.
		/// </summary>
		private string MainLineLbl;
		private System.ComponentModel.IContainer components;
		private MainMenu mainMenu1;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage RepTabPage1;
		private System.Windows.Forms.TabPage GraphtabPage2;
		private System.Windows.Forms.TabPage OpttabPage1;
		/// <summary>
		/// Backing store for smartGrid1; its column names must match the grid's DataMember values
		/// and the ColumnCB items, because sortTable uses them as sort expressions.
		/// </summary>
		private DataTable FitTestHistTable = new DataTable("FitnessTests");
		private ppcDb pdb = new ppcDb ();
		private aTechnique at = new aTechnique ();
		
		private Resco.Controls.SmartGrid.SmartGrid smartGrid1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox SortDirCB;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox ColumnCB;
		private System.Windows.Forms.ComboBox FitTestCB;
		private Mooseworks.GI.Graph graph1;

		public FitTestRep1 (string ucur_user, bool uis_eval_version)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Setup the form
			cur_user = ucur_user;
			// The user name is added to the title only for a real user, not for null or
			// at.NO_USER.
			if ((cur_user != null) && !cur_user.Equals(at.NO_USER)) {
				this.Text = "Fitness Tests - " + cur_user;
			}
			is_eval_version = uis_eval_version;

			// Initialize the comboboxes
			FitTstToView = ftst.SELECT_TEST;
			FitTestCB.Items.Add(ftst.SELECT_TEST);
			FitTestCB.Items.Add(ftst.BENCH_PRESS_TEST);
			FitTestCB.Items.Add(ftst.CHIN_UPS_TEST);
			FitTestCB.Items.Add(ftst.DASH_TEST);
			FitTestCB.Items.Add(ftst.DIPS_TEST);
			FitTestCB.Items.Add(ftst.DOT_DRILL_TEST);
			FitTestCB.Items.Add(ftst.ONERM_MAX_TEST_ARM_CURL);
			FitTestCB.Items.Add(ftst.ONERM_MAX_TEST_BENCH_PRESS);
			FitTestCB.Items.Add(ftst.ONERM_MAX_TEST_LAT_PULL);
			FitTestCB.Items.Add(ftst.ONERM_MAX_TEST_LEG_PRESS);
			FitTestCB.Items.Add(ftst.PRO_AGILITY_TEST);
			FitTestCB.Items.Add(ftst.PUSH_UPS_TEST);
			FitTestCB.Items.Add(ftst.SIT_AND_REACH_TEST);
			FitTestCB.Items.Add(ftst.SIT_UPS_TEST);
			FitTestCB.Items.Add(ftst.TRUNK_ROTATION_TEST);
			FitTestCB.Items.Add(ftst.VERTICAL_JUMP_TEST);
			// Selecting index 0 raises FitTestCB_SelectedIndexChanged, which returns at once
			// because loading_data is still true.
			FitTestCB.SelectedIndex = 0;
			
			// Initialize the data table and the grid
			DataColumn fittstcol = new DataColumn("Results", typeof(System.String));
			// Columns are added before any row is created; all three hold strings, so sorting is
			// by text.
			FitTestHistTable.Columns.Add(fittstcol);
			DataColumn normcol = new DataColumn("Norm", typeof(System.String));
			FitTestHistTable.Columns.Add(normcol);
			DataColumn datecol = new DataColumn("Date", typeof(System.String));
			FitTestHistTable.Columns.Add(datecol);
			// These selections raise the sort handlers, which reach sortTable and return because
			// loading is not finished.
			SortDirCB.SelectedIndex = 0;
			ColumnCB.SelectedIndex = 0;
			set_sort_order();
		}
		
		/// <summary>
		/// Adds blank rows until the table has 15; a table with 4 rows gets 11, and one with 15 or
		/// more gets none.
		/// </summary>
		private void pad_rows ()
		{
			int cnt = FitTestHistTable.Rows.Count;
			for (int i = cnt; i < 15; i++) {
				addValuesToTbl(" ", " ", " ", " ");
			}
		}
		
		/// <summary>
		/// Only results, norm and date are stored; the table has no column for the test name.
		/// </summary>
		private void addValuesToTbl (string fittest, string results, string norm, string wdate)
		{
			DataRow fitnessrow;
			fitnessrow = FitTestHistTable.NewRow();
			fitnessrow["Results"] = results;
			fitnessrow["Norm"] = norm;
			fitnessrow["Date"] = wdate;
			FitTestHistTable.Rows.Add(fitnessrow);
		}
		
		/// <summary>
		/// The header text equals the column name, so it serves directly as the sort column.
		/// </summary>
		public void smartGridCellClickHandler (object sender, Resco.Controls.SmartGrid.CellEventArgs e)
		{
			Cell curcell = e.Cell;
			string colname = curcell.Text;
			sortTable(colname);
		}
		
		/// <summary>
		/// Any selection other than "Ascending" gives a descending sort.
		/// </summary>
		private void set_sort_order ()
		{
			string selecteditem = (string) SortDirCB.SelectedItem;
			if (selecteditem.Equals("Ascending")) {
				SortOrder = "ASC";
			} else {
				SortOrder = "DESC";
			}
		}

		private void sortTable (string colName)
		{
			if (loading_data) {
				return;
			}
			// Dates are strings, so "Date ASC" puts "12/01/06" after "03/15/07" by text order, not
			// by date.
			FitTestHistTable.DefaultView.Sort = colName + " " + SortOrder;
			smartGrid1.DataSource = FitTestHistTable;
		}
			
		private void ColumnCB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Get the columns from the combo boxes
			string selectedcolumn = (string) ColumnCB.SelectedItem;
			sortTable(selectedcolumn);
		}
		
		private void SortDirCB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			set_sort_order();
			string selectedcolumn = (string) ColumnCB.SelectedItem;
			sortTable(selectedcolumn);
		}
		
		private void setStartDate (string wrkoutdate)
		{
			// Expects "MM/DD/YY" with fixed positions; "03/15/07" gives month 3, day 15, year 2007.
			int mm = int.Parse(wrkoutdate.Substring(0,2));
			int dd = int.Parse(wrkoutdate.Substring(3,2));
			int yy = 2000 + int.Parse(wrkoutdate.Substring(6,2));
			// An out-of-range month or day throws here; inside getFitTestHist the catch stops the
			// file read.
			startdate = new DateTime (yy, mm, dd);
		}
		
		/// <summary>
		/// Each record has five comma-terminated fields: user, test, data, units, date. Characters
		/// are read one at a time into ch until a comma closes a field. Text after the last comma
		/// is never stored, and a field over 500 characters overflows ch and ends the read through
		/// the catch.
		/// </summary>
		public void getFitTestHist (ArrayList GenericData_al, ArrayList Seconds_al, string filename)
		{
			// Check to see if this file is there
			string fittesthist_file = pdb.getDbDir(filename);
			if (fittesthist_file == null) {
				return;
			}
			FileInfo inf = new FileInfo(fittesthist_file);
			if (!inf.Exists) {
				return;
			}
			
			// Open the file for reading
			StreamReader sr = null;
			try {
				sr = new StreamReader(fittesthist_file);

				// We know the string is null terminated or we track how many chars, so
				// we create a 500 char array to read in the data;
				char[] ch = new char[500];

				// Loop through the file and read in each character one at a time.  Keep
				// count of how many chars we have for our string
				int cnt = 0;
				int parsecnt = 0;
				string username = null;
				string fittest = null;
				string fittestdata = null;
				string dataunits = null;
				string rec_date = null;
				while (sr.Peek() >= 0) {
					sr.Read(ch, cnt, 1);
						
					if (ch[cnt] == ',') {
						parsecnt++;
							
						// Found the comma, so store off the substring and clear the char array
						ch[cnt] = '\0';
						if (parsecnt == 1) {
							int eol_cnt = 0;
							// A record's first field can start with the line ending left from the
							// previous line; "\r\nBob," gives eol_cnt 2 and username "Bob".
							if ((ch[0] == '\r') || (ch[0] == '\n')) {
								eol_cnt++;
							}
							if ((ch[1] == '\r') || (ch[1] == '\n')) {
								eol_cnt++;
							}
							username = new string(ch, eol_cnt, cnt-eol_cnt);
						} else if (parsecnt == 2) {
							fittest = new string(ch, 0, cnt);
						} else if (parsecnt == 3) {
							fittestdata = new string(ch, 0, cnt);
						} else if (parsecnt == 4) {
							dataunits = new string(ch, 0, cnt);
						} else if (parsecnt == 5) {
							parsecnt = 0;
							rec_date = new string (ch, 0, cnt);
							if (username.Equals(cur_user) || ((cur_user == null) && username.Equals(at.NO_USER))) {
								if (fittest.Equals(FitTstToView)) {
									// loadTable seeds the list with one 0.0, so a count of 1 means
									// no numeric result yet; the start date is reset by each match
									// until one is added, including across the second file.
									if (GenericData_al.Count <= 1) {
										setStartDate(rec_date);
									}
									
									ftst.parseFitTstData(fittestdata);
									string GenericData = " ";
									MainLineLbl = ftst.NOT_AVAIL;
									if (!ftst.ParsedDataGenericData.Equals(ftst.NOT_AVAIL)) {
										GenericData = ftst.ParsedDataGenericData;
										// A non-numeric result throws here, and the catch skips
										// the rest of the file; rows added so far remain.
										GenericData_al.Add(double.Parse(ftst.ParsedDataGenericData));
									}
									if (!ftst.ParsedDataUnits.Equals(ftst.NOT_AVAIL)) {
										MainLineLbl = ftst.ParsedDataUnits;
										GenericData = GenericData + " " + ftst.ParsedDataUnits;
									} 
									// ParsedDataSecs is "-1" when the result has no time part. Earlier
									// results without one get a 0 seconds point, so each time stays
									// beside its own result.
									if (!ftst.ParsedDataSecs.Equals("-1")) {
										// With results [0, 50, 60, 70] and seconds [0], two zeros
										// are added, so 30 lands at index 3 beside 70.
										while (Seconds_al.Count < GenericData_al.Count - 1) {
											Seconds_al.Add(0.0);
										}
										Seconds_al.Add(double.Parse(ftst.ParsedDataSecs));
										GenericData = GenericData + " in " + ftst.ParsedDataSecs + " seconds";
									}
									// Test if Main Line label was set, no parsed data, so set to default
									if (MainLineLbl.Equals(ftst.NOT_AVAIL)) {
										MainLineLbl = getDfltUnits();
									}
									// Add into the History Table
									addValuesToTbl(fittest, GenericData, dataunits, rec_date);
								} // check the selected item
							} // check the username
						} // 5th field
						// Reset the cnt
						cnt = 0;
					} else {
						cnt++;
					}
				}
				sr.Close();
			} catch {
				if (sr != null)
				  sr.Close();
			}
		}
		
		
		/// <summary>
		/// Used as the legend name when no units are parsed: "Seconds" for the pro agility test,
		/// "data" for every other.
		/// </summary>
		private string getDfltUnits ()
		{
			if (FitTstToView.Equals(ftst.PRO_AGILITY_TEST)) {
				return "Seconds";
			} else {
				return "data";
			}
		}
		
		/// <summary>
		/// Tests not listed, such as sit-ups, and the SELECT_TEST entry fall through to "Results".
		/// </summary>
		private string getYAxisLbl ()
		{
			if (FitTstToView.Equals(ftst.BENCH_PRESS_TEST)) {
				return "Weight";
			} else if (FitTstToView.Equals(ftst.CHIN_UPS_TEST)) {
				return "Results";
			} else if (FitTstToView.Equals(ftst.DASH_TEST)) {
				return "Results";
			} else if (FitTstToView.Equals(ftst.DIPS_TEST)) {
				return "Results";
			} else if (FitTstToView.Equals(ftst.DOT_DRILL_TEST)) {
				return "Center Hits";
			} else if (FitTstToView.Equals(ftst.ONERM_MAX_TEST_ARM_CURL)) {
				return "Weight";
			} else if (FitTstToView.Equals(ftst.ONERM_MAX_TEST_BENCH_PRESS)) {
				return "Weight";
			} else if (FitTstToView.Equals(ftst.ONERM_MAX_TEST_LAT_PULL)) {
				return "Weight";
			} else if (FitTstToView.Equals(ftst.ONERM_MAX_TEST_LEG_PRESS)) {
				return "Weight";
			} else if (FitTstToView.Equals(ftst.PRO_AGILITY_TEST)) {
				return "Time";
			} else if (FitTstToView.Equals(ftst.PUSH_UPS_TEST)) {
				return "Results";
			} else if (FitTstToView.Equals(ftst.SIT_AND_REACH_TEST)) {
				return "Distance";
			} else if (FitTstToView.Equals(ftst.TRUNK_ROTATION_TEST)) {
				return "Distance";
			} else if (FitTstToView.Equals(ftst.VERTICAL_JUMP_TEST)) {
				return "Height";
			} else {
				return "Results";
			}
		}
		
		private void loadTable ()
		{
			// Rows from the previous test are cleared before the files are read again.
			FitTestHistTable.Rows.Clear();
			
			ArrayList GenericData_al = new ArrayList();
			ArrayList Seconds_al = new ArrayList();
			// Both lists start with 0.0, so every plot begins at zero; with no test selected, a
			// second 0.0 gives two points to draw.
			GenericData_al.Add(0.0);
			Seconds_al.Add(0.0);
			MainLineLbl = getDfltUnits();
			if (!FitTstToView.Equals(ftst.NOT_AVAIL) && !FitTstToView.Equals(ftst.SELECT_TEST)) {
				// History is read before today's file, so today's results follow older ones in
				// both lists and the table.
				getFitTestHist (GenericData_al, Seconds_al, pdb.FITTEST_HIST_FILENAME);
				getFitTestHist (GenericData_al, Seconds_al, pdb.FITTEST_TODAY_FILENAME);
			} else {
				GenericData_al.Add(0.0);
			}
			smartGrid1.DataSource = FitTestHistTable;

			// Set the graph data
			graph1.SuspendLayout();
			graph1.YLeftAxis.Label = getYAxisLbl();
			graph1.Title.Text = FitTstToView;
			graph1.Clear();
			graph1.XAxis.MajorTickCount = 1;
			
			// The labels are the start date, the middle date and today's date
			graph1.XAxis.LabelFormat = LabelFormat.DateTime;
			DateTime mid_date = mygraph.getMidPoint(startdate, DateTime.Today);
			string [] vertex_labels_arr = {
			                                 	startdate.Date.ToShortDateString(),
			                                 	mid_date.Date.ToShortDateString(),
			                                 	DateTime.Today.Date.ToShortDateString()
			                                 };
			graph1.XLabels = vertex_labels_arr;
			
			// This is for the line that represents the weight
			graph1.Plots[0].PlotType = PlotType.Bar;
			graph1.Plots[0].Symbol = Symbol.None;
			graph1.Plots[0].Name = MainLineLbl;

			// This is for the line that represents the seconds
			int plotcnt = 1;
			// A count above 1 means at least one time was parsed, so the seconds plot is set up.
			if (Seconds_al.Count > 1) {
				graph1.Plots[1].PlotType = PlotType.Bar;
				graph1.Plots[1].Symbol = Symbol.None;				
				graph1.Plots[1].Name = "Seconds";
				plotcnt = 2;
			} else {
				// Without times, plot 1 is given the NOT_AVAIL name and yvalues has only one row.
				graph1.Plots[1].Name = ftst.NOT_AVAIL;
			}
			
			graph1.XAxisAutoScale = true;
			int outer_max = GenericData_al.Count;
			// We don't have a row and col.  The first value will be the line it's plotting
			// on.  The second value will be the date of the workout.
			double [,] yvalues = new double [plotcnt,outer_max];
			// Seconds_al is read at the same index as GenericData_al; the results after the last
			// time have none, so they get 0.
			for (int outer = 0; outer < outer_max; outer++) {
				// Set the value for the current weight
				yvalues[0, outer] = (double)GenericData_al[outer];
				if (plotcnt == 2 && outer < Seconds_al.Count) {
					yvalues[1, outer] = (double)Seconds_al[outer];
				}					
			}
			
			graph1.YValues = yvalues;
			graph1.ResumeLayout();		
			this.Show();
			// From here on, the sort handlers and the test picker act on user changes.
			loading_data = false;
		}
		
		private void FitTestRep1_Load(object sender, System.EventArgs e)
		{	
			loadTable();
		}
		
		private void FitTestCB_SelectedIndexChanged(object sender, System.EventArgs e)
		{	
			if (loading_data) {
				return;
			}
			FitTstToView = (string) FitTestCB.SelectedItem;
			loadTable();
		}
		
		/// <summary>
		/// Disposes the designer container when disposing is true, then the base form in either
		/// case.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new MainMenu();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.RepTabPage1 = new System.Windows.Forms.TabPage();
			this.smartGrid1 = new Resco.Controls.SmartGrid.SmartGrid();
			this.GraphtabPage2 = new System.Windows.Forms.TabPage();
			this.graph1 = new Mooseworks.GI.Graph();
			this.OpttabPage1 = new System.Windows.Forms.TabPage();
			this.label2 = new System.Windows.Forms.Label();
			this.SortDirCB = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.ColumnCB = new System.Windows.Forms.ComboBox();
			this.FitTestCB = new System.Windows.Forms.ComboBox();
			this.tabControl1.SuspendLayout();
			this.RepTabPage1.SuspendLayout();
			this.GraphtabPage2.SuspendLayout();
			this.OpttabPage1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.RepTabPage1);
			this.tabControl1.Controls.Add(this.GraphtabPage2);
			this.tabControl1.Controls.Add(this.OpttabPage1);
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(240, 237);
			this.tabControl1.TabIndex = 0;
			// 
			// RepTabPage1
			// 
			this.RepTabPage1.Controls.Add(this.smartGrid1);
			this.RepTabPage1.Location = new System.Drawing.Point(0, 0);
			this.RepTabPage1.Name = "RepTabPage1";
			this.RepTabPage1.Size = new System.Drawing.Size(240, 214);
			this.RepTabPage1.Text = "Report";
			// 
			// smartGrid1
			// 
			this.smartGrid1.AlternatingBackColor = System.Drawing.SystemColors.Info;
			this.smartGrid1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Column col1 = new Column();
			col1.DataMember = "Results";
			col1.HeaderText = "Results";
			Column col2 = new Column();
			col2.DataMember = "Norm";
			col2.HeaderText = "Norm";
			Column col3 = new Column();
			col3.DataMember = "Date";
			col3.HeaderText = "Date";
			this.smartGrid1.Columns.Add(col1);
			this.smartGrid1.Columns.Add(col2);
			this.smartGrid1.Columns.Add(col3);
			this.smartGrid1.Location = new System.Drawing.Point(0, 3);
			this.smartGrid1.Name = "smartGrid1";
			this.smartGrid1.Size = new System.Drawing.Size(240, 198);
			this.smartGrid1.TabIndex = 0;
			this.smartGrid1.HeaderClick += new Resco.Controls.SmartGrid.CellClickHandler(this.smartGridCellClickHandler);
			// 
			// GraphtabPage2
			//   
			this.GraphtabPage2.Controls.Add(this.graph1);
			this.GraphtabPage2.Location = new System.Drawing.Point(0, 0);
			this.GraphtabPage2.Name = "GraphtabPage2";
			this.GraphtabPage2.Size = new System.Drawing.Size(232, 211);
			this.GraphtabPage2.Text = "Graph";
			// 
			// graph1
			// 
			this.graph1.BackgroundImage = null;
			this.graph1.Border = new Mooseworks.GI.Border(System.Windows.Forms.BorderStyle.Fixed3D, System.Drawing.Color.Black, System.Drawing.Color.LightGray, 1);
			this.graph1.Legend = new Mooseworks.GI.Legend(true, new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular), System.Drawing.Color.Black, System.Drawing.Color.Empty, Mooseworks.GI.LegendPlacement.Bottom, Mooseworks.GI.LegendSymbol.Box);
			this.graph1.Location = new System.Drawing.Point(0, 3);
			this.graph1.MajorGrid = new Mooseworks.GI.Grid(false, false, System.Drawing.Color.Gray, 1);
			this.graph1.Markers = new Mooseworks.GI.Marker[] {
                   new Mooseworks.GI.Marker(System.Drawing.Color.Black, false),
                   new Mooseworks.GI.Marker(System.Drawing.Color.Black, false)};
			this.graph1.MinorGrid = new Mooseworks.GI.Grid(false, false, System.Drawing.Color.Gray, 1);
			this.graph1.Name = "graph1";
			this.graph1.PlotBackgroundColor = System.Drawing.Color.Linen;
			this.graph1.PlotBackgroundImage = null;
			this.graph1.Plots = new Mooseworks.GI.Plot[] {
                   new Mooseworks.GI.Plot(System.Drawing.Color.Red, true, Mooseworks.GI.PlotType.Line, "Data", 0, Mooseworks.GI.Symbol.Circle, null, 1, 0D, 10D, System.Drawing.Color.Red, System.Drawing.Color.Red, false, false),
                   new Mooseworks.GI.Plot(System.Drawing.Color.RoyalBlue, true, Mooseworks.GI.PlotType.Line, "Data", 0, Mooseworks.GI.Symbol.Circle, null, 1, 0D, 10D, System.Drawing.Color.Red, System.Drawing.Color.Red, false, false)};
			this.graph1.Size = new System.Drawing.Size(237, 211);
			this.graph1.TabIndex = 0;
			this.graph1.Title = new Mooseworks.GI.Title(true, "", new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular), System.Drawing.Color.Black);
			this.graph1.XAxis = new Mooseworks.GI.XAxis(0D, 10D, new System.DateTime(2006, 10, 14, 14, 56, 47, 359), new System.DateTime(2006, 10, 14, 15, 6, 47, 359),
                 4, 4, System.Drawing.Color.Red, System.Drawing.Color.Black, System.Drawing.Color.Black,
                 System.Drawing.Color.Black, new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular), new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular),
                 1, "", "h:mm:ss", Mooseworks.GI.LabelFormat.Default, Mooseworks.GI.AxisType.Linear, true, false);
			this.graph1.XAxisScrollbar = new Mooseworks.GI.AxisScrollbar(Mooseworks.GI.ScrollMode.None, 0D, 10D);
			this.graph1.YLeftAxis = new Mooseworks.GI.YAxis(0D, 10D, new System.DateTime(2006, 10, 14, 14, 56, 47, 512), new System.DateTime(2006, 10, 14, 15, 6, 47, 512), 
                 4, 4, System.Drawing.Color.Red, System.Drawing.Color.Black, System.Drawing.Color.Black,
                 System.Drawing.Color.Black, new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular), new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular),
                 1, "", "h:mm:ss", Mooseworks.GI.LabelFormat.Default, Mooseworks.GI.AxisType.Linear, true, Mooseworks.GI.AxisPlacement.Left);
			this.graph1.YLeftAxisScrollbar = new Mooseworks.GI.AxisScrollbar(Mooseworks.GI.ScrollMode.None, 0D, 10D);
			this.graph1.YRightAxis = new Mooseworks.GI.YAxis(0D, 10D, new System.DateTime(2006, 10, 14, 14, 56, 47, 512), new System.DateTime(2006, 10, 14, 15, 6, 47, 512),
                 4, 4, System.Drawing.Color.Red, System.Drawing.Color.Black, System.Drawing.Color.Black,
                 System.Drawing.Color.Black, new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular), new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular),
                 1, "", "h:mm:ss", Mooseworks.GI.LabelFormat.Default, Mooseworks.GI.AxisType.Linear, false, Mooseworks.GI.AxisPlacement.Right);
			this.graph1.YRightAxisScrollbar = new Mooseworks.GI.AxisScrollbar(Mooseworks.GI.ScrollMode.None, 0D, 10D);
			//
			// OpttabPage1
			// 
			this.OpttabPage1.Controls.Add(this.label2);
			this.OpttabPage1.Controls.Add(this.SortDirCB);
			this.OpttabPage1.Controls.Add(this.label1);
			this.OpttabPage1.Controls.Add(this.ColumnCB);
			this.OpttabPage1.Location = new System.Drawing.Point(0, 0);
			this.OpttabPage1.Name = "OpttabPage1";
			this.OpttabPage1.Size = new System.Drawing.Size(240, 214);
			this.OpttabPage1.Text = "Sort Options";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(85, 97);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(78, 20);
			this.label2.Text = "Sort Order";
			// 
			// SortDirCB
			//
			this.SortDirCB.Items.Add("Ascending");
			this.SortDirCB.Items.Add("Descending");
			this.SortDirCB.Location = new System.Drawing.Point(70, 135);
			this.SortDirCB.Name = "SortDirCB";
			this.SortDirCB.Size = new System.Drawing.Size(100, 22);
			this.SortDirCB.TabIndex = 6;
			this.SortDirCB.SelectedIndexChanged += new System.EventHandler(this.SortDirCB_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(85, 29);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(85, 20);
			this.label1.Text = "Sort Column";
			// 
			// ColumnCB
			// 
			this.ColumnCB.Items.Add("Date");
			this.ColumnCB.Items.Add("Results");
			this.ColumnCB.Items.Add("Norm");
			this.ColumnCB.Location = new System.Drawing.Point(70, 52);
			this.ColumnCB.Name = "ColumnCB";
			this.ColumnCB.Size = new System.Drawing.Size(100, 22);
			this.ColumnCB.TabIndex = 4;
			this.ColumnCB.SelectedIndexChanged += new System.EventHandler(this.ColumnCB_SelectedIndexChanged);
			// 
			// FitTestCB
			//
			this.FitTestCB.Location = new System.Drawing.Point(37, 243);
			this.FitTestCB.Name = "FitTestCB";
			this.FitTestCB.Size = new System.Drawing.Size(168, 22);
			this.FitTestCB.TabIndex = 1;
			this.FitTestCB.SelectedIndexChanged += new System.EventHandler(this.FitTestCB_SelectedIndexChanged);
			
			// 
			// FitTestRep1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.FitTestCB);
			this.Controls.Add(this.tabControl1);
			this.Menu = this.mainMenu1;
			this.Name = "FitTestRep1";
			this.Text = "Fitness Test Results";
			this.Load += new System.EventHandler(this.FitTestRep1_Load);
			this.tabControl1.ResumeLayout(false);
			this.RepTabPage1.ResumeLayout(false);
			this.GraphtabPage2.ResumeLayout(false);
			this.OpttabPage1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
