/*
 * Shows, in a grid, the sets, reps, weight and date a user logged for one technique on one piece
 * of equipment. The constructor fills the two read-only boxes and calls loadTable. loadTable reads
 * the history file and then today's file through getWorkoutHist, which turns each matching
 * comma-separated record into a row via addValuesToTbl. pad_rows then tops the grid up with blank
 * rows, using num_rows, which counts every row added.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Resco.Controls.SmartGrid;


namespace renravex
{
	public class WrkOutHist : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		ppcDb pdb = new ppcDb();

		private aTechnique user_selected_technique;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox EquipmentTF;
		private System.Windows.Forms.TextBox TechniqueNameTF;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button CloseBut;
		private Resco.Controls.SmartGrid.SmartGrid smartGrid1;
		/// <summary>
		/// Counts every row addValuesToTbl has added, blank or not, so pad_rows knows how many
		/// blank rows are still needed.
		/// </summary>
		private int num_rows;
		private string cur_user;
		private bool is_eval_version;
		private Mapping columnNames;

		public WrkOutHist(aTechnique uat, string ucur_user, bool uis_eval_version)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			is_eval_version = uis_eval_version;
			cur_user = ucur_user;
			// A null user keeps the designer title, and getWorkoutHist then matches records
			// against at.NO_USER instead.
			if (cur_user != null) {
				this.Text = "History for "+cur_user;
			}

			// With no technique the table is never loaded or padded, so the grid stays empty.
			if (uat == null) {
				this.TechniqueNameTF.Text = "Not Selected.";
				this.EquipmentTF.Text = "Not Selected.";
				return;
			}

			user_selected_technique = uat;
			this.TechniqueNameTF.Text = user_selected_technique.techniqueName;
			this.EquipmentTF.Text = user_selected_technique.equipmentName;

			this.loadTable();
		}

		public void getWorkoutHist(string filename) {

			string fn = pdb.getDbDir(filename);

			if (fn == null) {
				return; 
			}
			
			System.IO.StreamReader r=null;
			try {

				r = new System.IO.StreamReader(fn);
				// Holds one field at a time, so a field must fit in 500 characters.
				char [] in_buf = new char[500];
				int k = 0;
				int curcol = 0;

				aTechnique at = new aTechnique();
				string username = null;

				// Reads one char at a time; a comma ends a field and resets k. The eighth field
				// resets curcol, so a record is eight comma-terminated fields: user, technique,
				// weight, units, sets, reps, equipment, date.
				while(r.Peek() >= 0)  {
					r.Read(in_buf, k, 1);

					if (in_buf[k] == ',') {
						curcol ++;
						in_buf[k] = '\0';

						// The previous record's line break sits at the start of the user field, so
						// up to two CR/LF chars are skipped; e.g. "\r\nbob" with k=5 gives offset
						// 2 and username "bob".
						if (curcol == 1) {
							int offset = 0;
							if (in_buf[0] == '\r'|| in_buf[0]=='\n') {
								offset ++;
							}

							if (in_buf[1] == '\r' || in_buf[1]=='\n') {
								offset ++;
							}

							username = new string(in_buf, offset, k-offset);
						}
						else if (curcol == 2) {
							at.techniqueName = new string(in_buf, 0, k);
						}
						else if ( curcol == 3) {
							at.WeightValue = new string(in_buf, 0, k);
						}
						else if ( curcol == 4) {
							at.Units = new string(in_buf, 0, k);
						}
						else if ( curcol == 5) {
							at.Sets = new string(in_buf, 0, k);	
						}
						else if ( curcol == 6) {
							at.Reps = new string(in_buf, 0, k);
						}
						else if ( curcol == 7) {							
							at.equipmentName = new string(in_buf, 0, k);
						}
						else if ( curcol == 8) {
							curcol = 0;

							at.WorkoutDate = new string(in_buf, 0, k);
							if (user_selected_technique.equipmentName.Equals(at.equipmentName) && user_selected_technique.techniqueName.Equals(at.techniqueName)) {
								if (username.Equals(cur_user)||(cur_user == null && username.Equals(at.NO_USER))) {
									addValuesToTbl(at.Sets, at.Reps, at.WeightValue+" "+at.Units, at.WorkoutDate);
								}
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

		/// <summary>
		/// E.g. three matching records leave num_rows at 3, so five blank rows follow; eight or
		/// more add none.
		/// </summary>
		private void pad_rows() {
			//pad the smart grid
			for (int i = num_rows; i < 8; i ++) {
				addValuesToTbl(" ", " ", " ", " ");
			}
		} 

		private void addValuesToTbl(string sets, string reps, string weight, string wdate) {
			num_rows ++;

			ArrayList values =new ArrayList();
			values.Add(sets);
			values.Add(reps);
			values.Add(weight);
			values.Add(wdate);
			Row t;
			t=new Row(values, columnNames);
			smartGrid1.Rows.Add(t);

		}

		private void loadTable() {

			string [] colNames = {"sets","reps","weight","date"};
			this.columnNames = new Mapping(colNames);
			getWorkoutHist(pdb.STRENGTHTRAINING_HIST_FILENAME);
			getWorkoutHist(pdb.STRENGTH_TRAINING_TODAY_FILENAME);
			this.pad_rows();
		}

		private void CloseBut_Click_1(object sender, System.EventArgs e)
		{
			this.DialogResult= DialogResult.OK;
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

		private void InitializeComponent()
		{ 
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.label2 = new System.Windows.Forms.Label();
            this.EquipmentTF = new System.Windows.Forms.TextBox();
            this.TechniqueNameTF = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.CloseBut = new System.Windows.Forms.Button();
            this.smartGrid1 = new Resco.Controls.SmartGrid.SmartGrid();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(0, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 20);
            this.label2.Text = "Equipment";
            // 
            // EquipmentTF
            // 
            this.EquipmentTF.Location = new System.Drawing.Point(80, 40);
            this.EquipmentTF.Name = "EquipmentTF";
            this.EquipmentTF.ReadOnly = true;
            this.EquipmentTF.Size = new System.Drawing.Size(152, 21);
            this.EquipmentTF.TabIndex = 5;
            // 
            // TechniqueNameTF
            // 
            this.TechniqueNameTF.Location = new System.Drawing.Point(80, 8);
            this.TechniqueNameTF.Name = "TechniqueNameTF";
            this.TechniqueNameTF.ReadOnly = true;
            this.TechniqueNameTF.Size = new System.Drawing.Size(152, 21);
            this.TechniqueNameTF.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 32);
            this.label1.Text = "Technique Name";
            // 
            // CloseBut
            // 
            this.CloseBut.Location = new System.Drawing.Point(80, 235);
            this.CloseBut.Name = "CloseBut";
            this.CloseBut.Size = new System.Drawing.Size(72, 20);
            this.CloseBut.TabIndex = 9;
            this.CloseBut.Text = "Close";
            this.CloseBut.Click += new System.EventHandler(this.CloseBut_Click_1);
            // 
            // smartGrid1
            // 
            this.smartGrid1.AlternatingBackColor = System.Drawing.SystemColors.Info;
            this.smartGrid1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Resco.Controls.SmartGrid.Column column1 = new Resco.Controls.SmartGrid.Column();
            Resco.Controls.SmartGrid.Column column2 = new Resco.Controls.SmartGrid.Column();
            Resco.Controls.SmartGrid.Column column3 = new Resco.Controls.SmartGrid.Column();
            Resco.Controls.SmartGrid.Column column4 = new Resco.Controls.SmartGrid.Column();
            column1.DataMember = "sets";
            column1.HeaderText = "Sets";
            column1.Width = 50;
            column2.DataMember = "reps";
            column2.HeaderText = "Reps";
            column2.Width = 50;
            column3.DataMember = "weight";
            column3.HeaderText = "Weight";
            column3.Width = 55;
            column4.DataMember = "date";
            column4.HeaderText = "Date";
            this.smartGrid1.Columns.Add(column1);
            this.smartGrid1.Columns.Add(column2);
            this.smartGrid1.Columns.Add(column3);
            this.smartGrid1.Columns.Add(column4);
            this.smartGrid1.Location = new System.Drawing.Point(8, 67);
            this.smartGrid1.Name = "smartGrid1";
            this.smartGrid1.Size = new System.Drawing.Size(229, 147);
            this.smartGrid1.TabIndex = 12;
            // 
            // WrkOutHist
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.smartGrid1);
            this.Controls.Add(this.CloseBut);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.EquipmentTF);
            this.Controls.Add(this.TechniqueNameTF);
            this.Controls.Add(this.label1);
            this.Menu = this.mainMenu1;
            this.Name = "WrkOutHist";
            this.Text = "Technique History";
            this.ResumeLayout(false);

		}
	}//Ends Class
}//Ends Namespace
