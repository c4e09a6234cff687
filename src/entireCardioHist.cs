/*
 * Shows a user's cardio workouts (type, distance with units, duration, date) in a grid bound to a
 * DataTable whose four columns are all strings. The constructor builds the columns and reads the
 * sort direction. The form's Load event runs loadTable, which parses the history file and today's
 * file through getWorkoutHist and binds the grid. Header clicks and the two Sort Options combo
 * boxes then re-sort through sortTable, using the SortOrder kept by set_sort_order.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace renravex
{
	public class entireCardioHist : System.Windows.Forms.Form
	{
		System.Data.DataTable CardioHistTable = new System.Data.DataTable("CardioHistory");
		ppcDb pdb = new ppcDb();
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.MainMenu mainMenu1;
		private Resco.Controls.SmartGrid.SmartGrid smartGrid1;
		private string cur_user;
		private bool is_eval_version;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage ReptabPage1;
		private System.Windows.Forms.TabPage SorttabPage2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox SortDirCB;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox ColumnCB;

		/// <summary>
		/// Stays true until loadTable has bound the grid, so sorts raised while the combo boxes are
		/// being set up do nothing.
		/// </summary>
		private bool loading_data=true;
		/// <summary>
		/// Holds "ASC" or "DESC", which sortTable appends to the column name in the DataView sort
		/// string.
		/// </summary>
		private string SortOrder;			

		public entireCardioHist(string ucur_user, bool uis_eval_version)
		{			
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			aTechnique at = new aTechnique();
			is_eval_version = uis_eval_version;
			if (is_eval_version == true) {
				MessageBox.Show("The desktop version of this product includes more detailed reports with more fields "+
					"and more options (including the ability to Print  & export the data to other applications).","Evaluation Version");
			}

			cur_user = ucur_user;
			// The title only gets the user name appended when it is a real user.
			if (cur_user != null && !cur_user.Equals(at.NO_USER)) {
				this.Text = "Cardio History "+cur_user;
			}

			System.Data.DataColumn tCol1 = new System.Data.DataColumn("wrkouttype", typeof(string));
			CardioHistTable.Columns.Add(tCol1);

			System.Data.DataColumn tCol2 = new System.Data.DataColumn("distance", typeof(string));
			CardioHistTable.Columns.Add(tCol2);

			System.Data.DataColumn tCol3 = new System.Data.DataColumn("duration", typeof(string));
			CardioHistTable.Columns.Add(tCol3);

			System.Data.DataColumn tCol4 = new System.Data.DataColumn("date", typeof(string));
			CardioHistTable.Columns.Add(tCol4);

			// Setting these raises the SelectedIndexChanged handlers. While ColumnCB still has no
			// selection, sortTable gets null, and the loading_data guard makes that call a no-op.
			this.SortDirCB.SelectedIndex = 0;
			this.ColumnCB.SelectedIndex = 0;

			set_sort_order();
				
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}	
		
		public void getWorkoutHist(string filename) {

			string fn = pdb.getDbDir(filename);

			if (fn == null) {
				return; 
			}
			
			System.IO.FileInfo f = new System.IO.FileInfo(fn);

			// A missing file adds no rows and is not treated as an error.
			if (!f.Exists) {
				return;
			}

			System.IO.StreamReader r=null;
			try {
				r = new System.IO.StreamReader(fn);
							
				char [] in_buf = new char[500];
				int k = 0;
				int curcol = 0;

				aTechnique at = new aTechnique();

				//storage for record
				string username = null;
				string workouttype = null;
				string distance = null;
				string duration = null;
				string distance_units = null;
				string workoutdate = null;


				// Reads one char at a time; a comma ends a field. A record is six comma-terminated
				// fields: user, workout type, distance, distance units, duration, date, and curcol
				// resets after the sixth.
				while(r.Peek() >= 0)  {
					r.Read(in_buf, k, 1);

					if (in_buf[k] == ',') {
						curcol ++;
						in_buf[k] = '\0';

						// Skips up to two CR/LF chars left from the previous record's line break
						// before taking the user name.
						if (curcol == 1) {
							int offset = 0;
							if (in_buf[0] == '\r' || in_buf[0]=='\n') {
								offset ++;
							}

							if (in_buf[1] == '\r' || in_buf[1]=='\n') {
								offset ++;
							}

							username = new string(in_buf, offset, k-offset);
						}
						else if (curcol == 2) {
							workouttype = new string(in_buf, 0, k);
						}
						else if ( curcol == 3) {
							distance = new string(in_buf, 0, k);
						}
						else if ( curcol == 4) {
							distance_units = new string(in_buf, 0, k);
						}
						else if ( curcol == 5) {
							duration = new string(in_buf, 0, k);
						}
						else if ( curcol == 6) {
							curcol = 0;
							workoutdate = new string(in_buf, 0, k);
							// Distance and its units are joined with a space into one cell, e.g.
							// "5" and "km" give "5 km".
							if (username.Equals(cur_user) ||(cur_user == null && username.Equals(at.NO_USER))) {
								addValuesToTbl(workouttype, distance+" "+distance_units, duration, workoutdate);
							}
						}
						k = 0;
					}
					else {
						k ++;
					}
				}
				r.Close();
			} 
			catch {
				if (r != null) {
					r.Close();
				}
			}	

		}

		private void pad_rows() {
			//pad the smart grid
			int rows = CardioHistTable.Rows.Count;

			// Adds blank rows until the table holds 15, e.g. 4 rows get 11 more.
			for (int i = rows; i < 15; i ++) {
				addValuesToTbl(" ", " ", " ", " ");
			}    
		}

		private void addValuesToTbl(string wrkouttype, string distance, string duration, string wdate) {
			
			System.Data.DataRow row = CardioHistTable.NewRow();
			row["wrkouttype"] = wrkouttype;
			row["distance"] = distance;
			row["duration"] = duration;
			row["date"] = wdate;
	
			CardioHistTable.Rows.Add(row);

		}

		private void set_sort_order() {
			string sortDir = (string)this.SortDirCB.SelectedItem;
			// Any item other than "Ascending" gives a descending sort.
			if (sortDir.Equals("Ascending")) {
				SortOrder="ASC";
			}
			else {
				SortOrder = "DESC";
			}
		}

		private void sortTable(string colName) {
			if (loading_data) {
				return;
			}

			// The caption "Workout" differs from its column name, so it is mapped; other names
			// pass unchanged, e.g. "Date" with DESC gives "Date DESC". Columns are strings, so
			// "10" sorts before "9".
			if (colName == "Workout") {
				colName = "wrkouttype";
			}
			
			CardioHistTable.DefaultView.Sort=colName+" "+SortOrder;
			this.smartGrid1.DataSource = CardioHistTable;
		}
        

		/// <summary>
		/// Wired to the grid's HeaderClick, so the clicked cell's text is a header caption, which
		/// sortTable maps to a column.
		/// </summary>
		public void smartGridCellClickHandler(object sender, Resco.Controls.SmartGrid.CellEventArgs e) {
		    
			Resco.Controls.SmartGrid.Cell mycell = e.Cell;
			
			string colName = mycell.Text;
			
			sortTable(colName);
		    
	    }
		

		private void loadTable() {

			// The evaluation version reads a separate demo history file. Today's file is read in
			// both cases, after the history.
			if (is_eval_version) {
				getWorkoutHist(pdb.CARDIO_DEMO_HIST_FILENAME);
			}
			else {
				getWorkoutHist(pdb.CARDIO_HIST_FILENAME);
			}
			getWorkoutHist(pdb.CARDIO_TODAY_FILENAME);

			this.smartGrid1.DataSource = CardioHistTable;		

			loading_data = false;
		}

		private void InitializeComponent()
		{ 
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.smartGrid1 = new Resco.Controls.SmartGrid.SmartGrid();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.ReptabPage1 = new System.Windows.Forms.TabPage();
            this.SorttabPage2 = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.SortDirCB = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ColumnCB = new System.Windows.Forms.ComboBox();
            this.tabControl1.SuspendLayout();
            this.ReptabPage1.SuspendLayout();
            this.SorttabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // smartGrid1
            // 
            this.smartGrid1.AlternatingBackColor = System.Drawing.SystemColors.Info;
            this.smartGrid1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Resco.Controls.SmartGrid.Column column5 = new Resco.Controls.SmartGrid.Column();
            Resco.Controls.SmartGrid.Column column6 = new Resco.Controls.SmartGrid.Column();
            Resco.Controls.SmartGrid.Column column7 = new Resco.Controls.SmartGrid.Column();
            Resco.Controls.SmartGrid.Column column8 = new Resco.Controls.SmartGrid.Column();
            column5.DataMember = "wrkouttype";
            column5.HeaderText = "Workout";
            column6.DataMember = "distance";
            column6.HeaderText = "Distance";
            column6.Width = 60;
            column7.DataMember = "duration";
            column7.HeaderText = "Duration";
            column7.Width = 60;
            column8.DataMember = "date";
            column8.HeaderText = "Date";
            this.smartGrid1.Columns.Add(column5);
            this.smartGrid1.Columns.Add(column6);
            this.smartGrid1.Columns.Add(column7);
            this.smartGrid1.Columns.Add(column8);
            this.smartGrid1.Location = new System.Drawing.Point(0, 3);
            this.smartGrid1.Name = "smartGrid1";
            this.smartGrid1.Size = new System.Drawing.Size(240, 236);
            this.smartGrid1.TabIndex = 0;
            this.smartGrid1.HeaderClick += new Resco.Controls.SmartGrid.CellClickHandler(this.smartGridCellClickHandler);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.ReptabPage1);
            this.tabControl1.Controls.Add(this.SorttabPage2);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(240, 265);
            this.tabControl1.TabIndex = 1;
            // 
            // ReptabPage1
            // 
            this.ReptabPage1.Controls.Add(this.smartGrid1);
            this.ReptabPage1.Location = new System.Drawing.Point(0, 0);
            this.ReptabPage1.Name = "ReptabPage1";
            this.ReptabPage1.Size = new System.Drawing.Size(240, 242);
            this.ReptabPage1.Text = "Report";
            // 
            // SorttabPage2
            // 
            this.SorttabPage2.Controls.Add(this.label2);
            this.SorttabPage2.Controls.Add(this.SortDirCB);
            this.SorttabPage2.Controls.Add(this.label1);
            this.SorttabPage2.Controls.Add(this.ColumnCB);
            this.SorttabPage2.Location = new System.Drawing.Point(0, 0);
            this.SorttabPage2.Name = "SorttabPage2";
            this.SorttabPage2.Size = new System.Drawing.Size(240, 242);
            this.SorttabPage2.Text = "Sort Options";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(76, 97);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 20);
            this.label2.Text = "Sort Order";
            this.label2.ParentChanged += new System.EventHandler(this.label2_ParentChanged);
            // 
            // SortDirCB
            // 
            this.SortDirCB.Items.Add("Ascending");
            this.SortDirCB.Items.Add("Descending");
            this.SortDirCB.Location = new System.Drawing.Point(61, 120);
            this.SortDirCB.Name = "SortDirCB";
            this.SortDirCB.Size = new System.Drawing.Size(100, 22);
            this.SortDirCB.TabIndex = 2;
            this.SortDirCB.SelectedIndexChanged += new System.EventHandler(this.SortDirCB_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(76, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 20);
            this.label1.Text = "Sort Column";
            this.label1.ParentChanged += new System.EventHandler(this.label1_ParentChanged);
            // 
            // ColumnCB
            // 
            this.ColumnCB.Items.Add("Date");
            this.ColumnCB.Items.Add("Workout");
            this.ColumnCB.Items.Add("Distance");
            this.ColumnCB.Items.Add("Duration");
            this.ColumnCB.Location = new System.Drawing.Point(61, 52);
            this.ColumnCB.Name = "ColumnCB";
            this.ColumnCB.Size = new System.Drawing.Size(100, 22);
            this.ColumnCB.TabIndex = 0;
            this.ColumnCB.SelectedIndexChanged += new System.EventHandler(this.ColumnCB_SelectedIndexChanged);
            // 
            // entireCardioHist
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.tabControl1);
            this.Menu = this.mainMenu1;
            this.Name = "entireCardioHist";
            this.Text = "Cardio History";
            this.Load += new System.EventHandler(this.entireCardioHist_Load);
            this.tabControl1.ResumeLayout(false);
            this.ReptabPage1.ResumeLayout(false);
            this.SorttabPage2.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		/// <summary>
		/// When the direction changes, SortOrder is refreshed first and the currently chosen column
		/// is then re-sorted.
		/// </summary>
		private void SortDirCB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			set_sort_order();
			string colName = (string)this.ColumnCB.SelectedItem;
			sortTable(colName);
		}

		private void ColumnCB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string colName = (string)this.ColumnCB.SelectedItem;
			sortTable(colName);
		}

		private void entireCardioHist_Load(object sender, System.EventArgs e)
		{
		    loadTable();	
		}

		private void label1_ParentChanged(object sender, System.EventArgs e)
		{
		
		}

		private void label2_ParentChanged(object sender, System.EventArgs e)
		{
		
		}

	}//Ends Class
}//Ends Namespace
