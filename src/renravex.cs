/*
 * Builds two parts of a strength-training app. The graph class turns a chosen time range into a
 * start date and into sparse axis labels. The entireWorkoutHist form shows the current user's
 * workout records in a sortable grid. The form reads two comma-separated files through ppcDb,
 * history first and today's second, into one DataTable of six string columns bound to smartGrid1.
 * Sorting starts from either combo box or a header click, and every path ends in sortTable, which
 * does nothing until the constructor clears loading_data.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using Resco.Controls.SmartGrid;

namespace renravex {
	public class graph {
		// return the month of the year and the year for each label.
		public int cur_month;
		public int cur_year;
		public string cur_label;
		public string first_label;
		public string last_label;
		/// <summary>
		/// Must hold one of the five range strings below before getLabel is called; the constructor
		/// leaves it null, and getLabel calls Equals on it.
		/// </summary>
		public string sel_howfarback;
		public double highest_weight;
		public double lowest_weight;

		public string LAST7DAYS = "Last 7 Days";
		public string LAST30DAYS = "Last 30 Days";
		public string LAST6MONTHS = "Last 6 Months";
		public string LASTYEAR = "Last Year";
		public string ETERNITY = "Eternity...";

		public graph() {
			sel_howfarback = null;
			init();
		}

		/// <summary>
		/// Resets label tracking so a new series of getLabel calls does not carry over the previous
		/// series' month or year.
		/// </summary>
		public void init() {
			cur_month = 0;
			cur_year = 0;
			cur_label = null;
			first_label = null;
			last_label = null;
		}

		/// <summary>
		/// Uses only the length of the span, so the result is today minus about half that span, not
		/// a point between StartDate and EndDate.
		/// </summary>
		public DateTime getMidPoint(DateTime StartDate, DateTime EndDate) {
			// determine time between first and last workout.
			TimeSpan result = EndDate - StartDate;
		   
			// figure out half that time.
			double work_dur = result.TotalDays/2;
			// The cast truncates, so an odd span leaves the larger half in result: 9 days gives
			// 4.5, half_dur is 4 days, and result is 5 days.
			TimeSpan half_dur = new TimeSpan((int)work_dur,0,0,0);
			result = result.Subtract(half_dur); // the amount of time to sub from start

			// figure out when midpt occurs.
			return(DateTime.Today-result);
		}

		/// <summary>
		/// Counts back whole days from today's midnight, taking 6 months as 180 days and a year as
		/// 365. ETERNITY, like any unmatched string, leaves the start at today.
		/// </summary>
		public DateTime getStartDate(string howfarbacktogo) {
			DateTime StartDateRange = DateTime.Today;
			DateTime strdt = StartDateRange;
			TimeSpan sdr_span;

			if (howfarbacktogo == LAST7DAYS) {
				sdr_span = new TimeSpan(7,0,0,0);
				strdt = StartDateRange.Subtract(sdr_span);
			} else if (howfarbacktogo == LAST30DAYS) {
				sdr_span = new TimeSpan(30,0,0,0);
				strdt = StartDateRange.Subtract(sdr_span);
			} else if (howfarbacktogo == LAST6MONTHS) {
				sdr_span = new TimeSpan(180,0,0,0);
				strdt = StartDateRange.Subtract(sdr_span);
			} else if (howfarbacktogo == LASTYEAR) {
				sdr_span = new TimeSpan(365,0,0,0);
				strdt = StartDateRange.Subtract(sdr_span);
			} else if (howfarbacktogo == ETERNITY) {
			}
			return(strdt);
		}


		/// <summary>
		/// DayOfWeek.ToString yields the enum member names, so each of the seven days reaches a
		/// branch.
		/// </summary>
		public string getDow(DateTime dstamp) {
			string dayname = dstamp.DayOfWeek.ToString();
			string dowstr = null;
			if (dayname.Equals("Monday")) {
				dowstr = "Mo";
			} else if (dayname.Equals("Tuesday")) {
				dowstr = "Tu";
			} else if (dayname.Equals("Wednesday")) {
				dowstr = "We";
			} else if (dayname.Equals("Thursday")) {
				dowstr = "Th";
			} else if (dayname.Equals("Friday")) {
				dowstr = "Fr";
			} else if (dayname.Equals("Saturday")) {
				dowstr = "Sa";
			} else if (dayname.Equals("Sunday")) {
				dowstr = "Su";
			}
			return(dowstr);
		}

		/// <summary>
		/// Returns a label only when the date begins a new unit for the chosen range: every day for
		/// 7 days, a new month for 30 days or 6 months, and a new year otherwise. Any other date
		/// gets an empty string, so two January dates in a row give "Ja" then "". Each result
		/// depends on earlier calls through cur_month and cur_year.
		/// </summary>
		public string getLabel(DateTime dstamp) {
			string labelstr = "";
			if (sel_howfarback.Equals(LAST7DAYS)) {
				labelstr = getDow(dstamp);
			} else if (sel_howfarback.Equals(LAST30DAYS) || 
				   sel_howfarback.Equals(LAST6MONTHS)) {
				if (cur_month != dstamp.Month) {
					cur_month = dstamp.Month;
					if (cur_month == 1) {
						labelstr = "Ja";
					} else if (cur_month == 2) {
						labelstr = "Fe";
					} else if (cur_month == 3) {
						labelstr = "Mr";
					} else if (cur_month == 4) {
						labelstr = "Ap";
					} else if (cur_month == 5) {
						labelstr = "My";
					} else if (cur_month == 6) {
						labelstr = "Jn";
					} else if (cur_month == 7) {
						labelstr = "Jl";
					} else if (cur_month == 8) {
						labelstr = "Au";
					} else if (cur_month == 9) {
						labelstr = "Se";
					} else if (cur_month == 10) {
						labelstr = "Oc";
					} else if (cur_month == 11) {
						labelstr = "No";
					} else if (cur_month == 12) {
						labelstr = "De";
					}
				}
			} else if (sel_howfarback.Equals(LASTYEAR) ||
				   sel_howfarback.Equals(ETERNITY)) {
				// Produces a two-digit year: 2007 becomes 7 and is padded to "07", and 1998
				// becomes 98.
				int tmp = dstamp.Year;
				if (tmp >= 2000) {
					tmp = tmp - 2000;
				} else {
					tmp = tmp - 1900;
				}
				if (cur_year != tmp) {
					if (tmp < 10) {
						labelstr = "0" + tmp;
					} else {
						labelstr =  "" + tmp;
					}
					cur_year = tmp;
				}
			}
			// Empty results between changes leave last_label holding the most recent real label.
			if (labelstr != null && labelstr.Length > 0) {
				last_label = labelstr;
			}
			return(labelstr);
		}
	}

	public class entireWorkoutHist : System.Windows.Forms.Form {
		/// <summary>
		/// Supplies the directory lookup and the two file names read by loadTable.
		/// </summary>
		private ppcDb pdb = new ppcDb();
		/// <summary>
		/// Column names here must match those written by addValuesToTbl and the DataMember values
		/// set in InitializeComponent.
		/// </summary>
		private DataTable WorkoutHistTable = new DataTable("WorkoutHistory");
		/// <summary>
		/// Stays true while the constructor sets combo indexes, whose change events would otherwise
		/// try to sort before SortOrder and both selections exist.
		/// </summary>
		private bool loading_data = true;

		public entireWorkoutHist(string ucur_user, bool uis_eval_version) {
			InitializeComponent();
			aTechnique localT = new aTechnique();
			cur_user = ucur_user;
			is_eval_version=uis_eval_version;
			if (is_eval_version) {
				MessageBox.Show("The desktop version of this product includes more detailed reports with more fields and more options (including the ability to Print  & export the data to other applications).",
						"Evaluation Version");
			}
			if (cur_user != null) {
				if (!cur_user.Equals(localT.NO_USER)) {
					this.Text = "Strength Training " + cur_user;
				}
			}
			loadTable();
			// Setting SelectedIndex raises SelectedIndexChanged, which reaches sortTable and
			// returns at once because loading_data is still true, so no sort is applied when the
			// form opens.
			SortDirCB.SelectedIndex=0;
			ColumnCB.SelectedIndex=0;
			set_sort_order();
			loading_data = false;
		}

		// build up a table for display
		public void getWorkoutHist(string filename) {
			// A missing directory or file leaves the table unchanged.
			string fullname = pdb.getDbDir(filename);
			if (fullname == null) {
				return;
			}
			FileInfo f = new FileInfo(fullname);
			if (! f.Exists) {
				return;
			}
			StreamReader fname = null;
			try {
				fname = new StreamReader(fullname);
				// Holds one field at a time. A field longer than 500 characters makes Read throw,
				// and the catch swallows that, keeping the rows already added.
				char[] cinstr = new char[500];
				int ix=0;
				int ccount=0;
				aTechnique localT = new aTechnique();
				string localUser=null;
				// Reads one character per pass. A comma ends a field, and ccount gives its place:
				// user, technique, weight, units, sets, reps, equipment, date. A record is added
				// only when its eighth comma is read, so the line break after it lands at the
				// start of the next user field.
				while (fname.Peek() >=0) {
					fname.Read(cinstr,ix,1);
					if (cinstr[ix] == ',') {
						ccount++;
						cinstr[ix] = '\0';
						if (ccount == 1) {
							// get the user
							int ptstart=0;
							if (cinstr[0] == '\r' || cinstr[0] == '\n') {
								ptstart++;
							}
							if (cinstr[1] == '\r' || cinstr[1] == '\n') {
								ptstart++;
							}
							localUser = new string(cinstr,ptstart,ix-ptstart);
						} else if (ccount == 2) {
							localT.techniqueName = new string(cinstr,0,ix);
						} else if (ccount == 3) {
							localT.WeightValue = new string(cinstr,0,ix); 
						} else if (ccount == 4) {
							localT.Units = new string(cinstr,0,ix);
						} else if (ccount == 5) {
							localT.Sets = new string(cinstr,0,ix);
						} else if (ccount == 6) {
							localT.Reps = new string(cinstr,0,ix);
						} else if (ccount == 7) {
							localT.equipmentName = new string(cinstr,0,ix);
						} else if (ccount == 8) {
							ccount = 0;
							localT.WorkoutDate = new string(cinstr,0,ix);
							// A null cur_user selects records saved under NO_USER. localT is
							// reused, with each field overwritten before the record is added.
							if (localUser.Equals(cur_user) ||
							(cur_user == null && localUser.Equals(localT.NO_USER))) {
								// Weight and units share one cell, so "100" and "lb" give "100
								// lb".
								addValuesToTbl(localT.techniqueName,localT.equipmentName,localT.Sets,localT.Reps,
								localT.WeightValue + " " + localT.Units, localT.WorkoutDate); 
							}
						} // no else
							// Reset after every comma so the next field is written from the
							// buffer's start.
							ix = 0;
					} else {
						ix++;
					}
				}
				fname.Close();
			} catch {
				if (fname != null) {
					fname.Close ();
				}
			}
		}

		/// <summary>
		/// Appends blank rows until the table holds 15; a table with 15 or more rows is left
		/// unchanged.
		/// </summary>
		private void pad_rows() {
			int rows_count = WorkoutHistTable.Rows.Count;
			for (int i=rows_count;i<15;i++) {
			   	addValuesToTbl(" "," "," "," "," "," ");
			}
		}


		private void addValuesToTbl(string technique, string eqpt, string sets, string reps, string weight, string wdate) {
			DataRow newrow;
			newrow = WorkoutHistTable.NewRow();
			newrow["technique"] = technique;
			newrow["equipment"] = eqpt;
			newrow["sets"] = sets;
			newrow["reps"] = reps;
			newrow["weight"]  = weight;
			newrow["date"] = wdate;
			WorkoutHistTable.Rows.Add(newrow);
		}

		private void loadTable() {
			DataColumn workoutTechnique = new DataColumn("technique", typeof(string));
			WorkoutHistTable.Columns.Add(workoutTechnique);

			DataColumn workoutEqpt = new DataColumn("equipment", typeof(string));
			WorkoutHistTable.Columns.Add(workoutEqpt);

			DataColumn workoutSets = new DataColumn("sets", typeof(string));
			WorkoutHistTable.Columns.Add(workoutSets);

			DataColumn workoutReps = new DataColumn("reps", typeof(string));
			WorkoutHistTable.Columns.Add(workoutReps);

			DataColumn workoutWeight = new DataColumn("weight", typeof(string));
			WorkoutHistTable.Columns.Add(workoutWeight);

			DataColumn workoutDate = new DataColumn("date", typeof(string));
			WorkoutHistTable.Columns.Add(workoutDate);



			// History rows are appended before today's rows, which sets the display order until a
			// sort is chosen.
			getWorkoutHist(pdb.STRENGTHTRAINING_HIST_FILENAME);
			getWorkoutHist(pdb.STRENGTH_TRAINING_TODAY_FILENAME);
			smartGrid1.DataSource = WorkoutHistTable;
		}

		private void set_sort_order() {
			string orderval = (string)SortDirCB.SelectedItem;
			// Any item other than "Ascending" gives a descending sort.
			if (orderval.Equals("Ascending")) {
				SortOrder = "ASC";
			} else {
				SortOrder = "DESC";
			}
		}

		/// <summary>
		/// Holds "ASC" or "DESC", read by sortTable, so set_sort_order must run first for a
		/// direction change to show.
		/// </summary>
		string SortOrder;
		private void sortTable(string colName) {
			if (loading_data) return;
			// The headers "Eqpt" and "Wght" differ from their column names; the others match apart
			// from case, which DataView sorting ignores.
			if (colName == "Eqpt") colName = "equipment";
			if (colName == "Wght") colName = "weight";
			// Every column holds strings, so sorting is textual: ascending puts "10" before "9"
			// and orders dates by their text.
			WorkoutHistTable.DefaultView.Sort = colName + " " + SortOrder;
			smartGrid1.DataSource = WorkoutHistTable;
		}

		/// <summary>
		/// Wired to HeaderClick. The header text is passed as the column name, so any header that
		/// differs from its column needs a mapping in sortTable.
		/// </summary>
		public void smartGridCellClickHandler(object sender, Resco.Controls.SmartGrid.CellEventArgs e) {
			Cell headercell = e.Cell;
			string colname = headercell.Text;
			sortTable(colname);
		}



		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		private IContainer components;


		#region Windows Form Designer generated code
		private MainMenu mainMenu1;
		private Resco.Controls.SmartGrid.SmartGrid smartGrid1;
		private TabControl tabControl1;
		private TabPage RepTabPage1;
		private TabPage SortTabPage2;
		private Label label2;
		private ComboBox SortDirCB;
		private Label label1;
		private ComboBox ColumnCB;
		private string cur_user;
		private bool is_eval_version;
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Resco.Controls.SmartGrid.Column column1 = new Resco.Controls.SmartGrid.Column();
			Resco.Controls.SmartGrid.Column column2 = new Resco.Controls.SmartGrid.Column();
			Resco.Controls.SmartGrid.Column column3 = new Resco.Controls.SmartGrid.Column();
			Resco.Controls.SmartGrid.Column column4 = new Resco.Controls.SmartGrid.Column();
			Resco.Controls.SmartGrid.Column column5 = new Resco.Controls.SmartGrid.Column();
			Resco.Controls.SmartGrid.Column column6 = new Resco.Controls.SmartGrid.Column();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.smartGrid1 = new Resco.Controls.SmartGrid.SmartGrid();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.RepTabPage1 = new System.Windows.Forms.TabPage();
			this.SortTabPage2 = new System.Windows.Forms.TabPage();
			this.label2 = new System.Windows.Forms.Label();
			this.SortDirCB = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.ColumnCB = new System.Windows.Forms.ComboBox();
			this.tabControl1.SuspendLayout();
			this.RepTabPage1.SuspendLayout();
			this.SortTabPage2.SuspendLayout();
			this.SuspendLayout();
			// 
			// smartGrid1
			// 
			this.smartGrid1.AlternatingBackColor = System.Drawing.SystemColors.Info;
			this.smartGrid1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			column1.DataMember = "technique";
			column1.HeaderText = "Technique";
			column1.Width = 65;
			column2.DataMember = "equipment";
			column2.HeaderText = "Eqpt";
			column2.Width = 50;
			column3.DataMember = "sets";
			column3.HeaderText = "Sets";
			column3.Width = 35;
			column4.DataMember = "reps";
			column4.HeaderText = "Reps";
			column4.Width = 35;
			column5.DataMember = "weight";
			column5.HeaderText = "Wght";
			column5.Width = 40;
			column6.DataMember = "date";
			column6.HeaderText = "Date";
			this.smartGrid1.Columns.Add(column1);
			this.smartGrid1.Columns.Add(column2);
			this.smartGrid1.Columns.Add(column3);
			this.smartGrid1.Columns.Add(column4);
			this.smartGrid1.Columns.Add(column5);
			this.smartGrid1.Columns.Add(column6);
			this.smartGrid1.Location = new System.Drawing.Point(0, 0);
			this.smartGrid1.Name = "smartGrid1";
			this.smartGrid1.Size = new System.Drawing.Size(237, 239);
			this.smartGrid1.TabIndex = 0;
			this.smartGrid1.HeaderClick += new Resco.Controls.SmartGrid.CellClickHandler(this.smartGridCellClickHandler);
			//
			// tabControl1
			//
			this.tabControl1.Controls.Add(this.RepTabPage1);
			this.tabControl1.Controls.Add(this.SortTabPage2);
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(240, 265);
			this.tabControl1.TabIndex = 1;
			//
			// RepTabPage1
			//
		        this.RepTabPage1.Controls.Add(this.smartGrid1);
			this.RepTabPage1.Location = new System.Drawing.Point(0, 0);
			this.RepTabPage1.Name = "RepTabPage1";
			this.RepTabPage1.Size = new System.Drawing.Size(240, 242);
			this.RepTabPage1.Text = "Report";
			//
			// SortTabPage2
			//
			this.SortTabPage2.Controls.Add(this.label2);
			this.SortTabPage2.Controls.Add(this.SortDirCB);
			this.SortTabPage2.Controls.Add(this.label1);
			this.SortTabPage2.Controls.Add(this.ColumnCB);
			this.SortTabPage2.Location = new System.Drawing.Point(0, 0);
			this.SortTabPage2.Name = "SortTabPage2";
			this.SortTabPage2.Size = new System.Drawing.Size(240, 242);
			this.SortTabPage2.Text = "Sort Options";
			//
			// label2
			//
			this.label2.Location = new System.Drawing.Point(85, 133);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(78, 20);
			this.label2.Text = "Sort Order";
			//
			// SortDirCB
			//
			this.SortDirCB.Items.Add ("Ascending");
			this.SortDirCB.Items.Add ("Descending");
			this.SortDirCB.Location = new System.Drawing.Point(70, 156);
			this.SortDirCB.Name = "SortDirCB";
			this.SortDirCB.Size = new System.Drawing.Size(100, 22);
			this.SortDirCB.TabIndex = 6;
			this.SortDirCB.SelectedIndexChanged += new System.EventHandler(this.SortDirCB_SelectedIndexChanged);
			//
			// label1
			//
			this.label1.Location = new System.Drawing.Point(85, 65);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(85, 20);
			this.label1.Text = "Sort Column";
			//
			// ColumnCB
			//
			this.ColumnCB.Items.Add ("Date");
			this.ColumnCB.Items.Add ("Technique");
			this.ColumnCB.Items.Add ("Eqpt");
			this.ColumnCB.Items.Add ("Sets");
			this.ColumnCB.Items.Add ("Reps");
			this.ColumnCB.Items.Add ("Wght");
			this.ColumnCB.Location = new System.Drawing.Point(70, 88);
			this.ColumnCB.Name = "ColumnCB";
			this.ColumnCB.Size = new System.Drawing.Size(100, 22);
			this.ColumnCB.TabIndex = 4;
			this.ColumnCB.SelectedIndexChanged += new System.EventHandler(this.ColumnCB_SelectedIndexChanged_1);
			//
			// entireWorkoutHist
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.tabControl1);
			this.Menu = this.mainMenu1;
			this.Name = "entireWorkoutHist";
			this.Text = "Strength Training History";
			this.tabControl1.ResumeLayout(false);
			this.RepTabPage1.ResumeLayout(false);
			this.SortTabPage2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Re-sorts by the newly chosen column in the current direction.
		/// </summary>
		private void ColumnCB_SelectedIndexChanged_1(object sender, System.EventArgs e)
		{
			string compstr = (string)ColumnCB.SelectedItem;
			sortTable(compstr);
		}


		private void SortDirCB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Refreshes SortOrder first because sortTable reads that field rather than the combo
			// box.
			set_sort_order();
			string compstr = (string)ColumnCB.SelectedItem;
			sortTable(compstr);
		}
	}
}
