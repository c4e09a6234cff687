/*
 * Steps through the techniques of one workout file and shows one technique at a time. The
 * constructor builds the two-column table, gets the workout directory and loads the file through
 * alltechs. display_technique_data then fills the grid with tag/value rows and puts the notes in a
 * label. cur_tech_idx is the shared cursor: Prev and Next move it, display may move it past a
 * DESCR record, and Save and View Video read it. Save opens the saveWorkout dialog for the current
 * technique and user, and View Video launches a found video.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Data.Common;
using System.Data.SqlTypes;

namespace renravex
{
	public class PrePlannedWorkoutForm : System.Windows.Forms.Form
	{
		private string cur_user;        // name of current user
		private string filename;        // get name of file containing workout
		private bool is_eval_version;	// is this the eval version
		/// <summary>
		/// loaddata sets this to 0; it must stay inside alltechs.Techniques for every handler that
		/// indexes with it.
		/// </summary>
		private int cur_tech_idx;       // index in techlist of current technique
		/// <summary>
		/// The table name matches the grid style's MappingName "Workout", so the style's column
		/// widths apply when the table is bound.
		/// </summary>
		private DataTable WorkoutTable = new DataTable("Workout");
		private allTechniques alltechs = new allTechniques();
		private VideoHandler WorkoutVideos = new VideoHandler();
		private string workoutdir;      // directory with ppc db
		/// <summary>
		/// Set by loaddata from workoutdir and filename; public, so other code can read the full
		/// path.
		/// </summary>
		public string workoutFile;      // full path for workout

		// load data from a file; returns -1 on error
		private int loaddata()
		{
			// For example, directory C:\w and file a.wk give C:\w\a.wk; workoutdir must be set
			// before this runs.
			workoutFile = workoutdir + @"\" + filename;
			alltechs.LoadWorkoutData(workoutFile);
			int mx = alltechs.Techniques.Count;
			// An empty technique list makes this return -1, and the constructor then disposes the
			// form.
			if (mx <= 0) {
				MessageBox.Show("This file contains no techniques", "Invalid File.");
				return -1;
			}
			// Starts at the first record; display moves past it when it is a DESCR record.
			cur_tech_idx = 0;
			display_technique_data();
			return 0;
		}

		// display the data currently stored in technique at cur_tech_idx
		public void display_technique_data()
		{
			int i;
			// The cast assumes every list entry is an aTechnique.
			aTechnique at = (aTechnique) alltechs.Techniques[cur_tech_idx];

			// skip the description records
			if (at.equipmentName.Equals("DESCR")) {
				cur_tech_idx++;
				if (cur_tech_idx >= alltechs.Techniques.Count) {
					// A DESCR record at the end puts the index back on the technique still shown,
					// the last one.
					cur_tech_idx = Math.Max(alltechs.Techniques.Count - 2, 0);
					MessageBox.Show("You are done - this was the last technique.","Workout Completed.");
					return;
				}
				at = (aTechnique) alltechs.Techniques[cur_tech_idx];
			}

			// Clearing first keeps rows of the previous technique from staying in the grid.
			WorkoutTable.Rows.Clear();
			this.Text = "Pre-planned workout " + filename;
			// see if there is a video for this technique
			NotesLBL.Text = "Looking for Video...";
			NotesLBL.Refresh();
			// View Video runs the same search, so the button is enabled only when a path would be
			// found.
			if (WorkoutVideos.Srch4Video(at) != null) {
				ViewVideoBut.Enabled = true;
			} else {
				ViewVideoBut.Enabled = false;
			}
			NotesLBL.Text = " ";
			NotesLBL.Refresh();

			DataRow dr = WorkoutTable.NewRow();
			dr["Tag"] = "Technique Name";
			dr["Value"] = at.techniqueName;
			WorkoutTable.Rows.Add(dr);

			dr = WorkoutTable.NewRow();
			dr["Tag"] = "Equipment Name";
			dr["Value"] = at.equipmentName;
			WorkoutTable.Rows.Add(dr);

			dr = WorkoutTable.NewRow();
			dr["Tag"] = "Body Position";
			dr["Value"] = at.BodyPosition;
			WorkoutTable.Rows.Add(dr);
			
			dr = WorkoutTable.NewRow();
			dr["Tag"] = "Sets";
			dr["Value"] = at.Sets;
			WorkoutTable.Rows.Add(dr);
			
			dr = WorkoutTable.NewRow();
			dr["Tag"] = "Reps";
			dr["Value"] = at.Reps;
			WorkoutTable.Rows.Add(dr);
			
			dr = WorkoutTable.NewRow();
			dr["Tag"] = "File Name";
			dr["Value"] = filename;
			WorkoutTable.Rows.Add(dr);
			
			
			// Notes go to the label rather than the grid, which holds exactly six data rows.
			NotesLBL.Text = at.Notes;

			// The six rows added above give mx = 6, so the loop adds four blank rows (i = 6 to 9)
			// and the grid keeps ten rows.
			int mx = WorkoutTable.Rows.Count;
			for (i = mx; i < 10; i++) {
				dr = WorkoutTable.NewRow();
				dr["Tag"] = " "; dr["Value"] = " ";
				WorkoutTable.Rows.Add(dr);
			}

			// reset data source
			WorkoutGrid.DataSource = WorkoutTable;
		}

		public PrePlannedWorkoutForm(string ucur_user, string ufilename, bool uis_eval_version)
		{
			cur_user = ucur_user;
			filename = ufilename;
			is_eval_version = uis_eval_version;
			
			// Controls must exist before loaddata, because display writes to the grid, label and
			// button.
			InitializeComponent();
			// Add the columns to the table.
			DataColumn dc = new DataColumn("Tag", typeof(string));
			// Both columns must be added before loaddata, since display fills the "Tag" and
			// "Value" fields of each row.
			WorkoutTable.Columns.Add(dc);
			dc = new DataColumn("Value", typeof(string));
			WorkoutTable.Columns.Add(dc);
			
			// get the workout directory
			ppcDb wdb = new ppcDb();
			workoutdir = wdb.getDbDir(null);
			// if data then load data else do nothing
			if (ufilename != null && ufilename.Length > 0) {
				if (loaddata() == -1) {
					// Disposes the form from inside its own constructor when the file has no
					// techniques.
					this.Dispose();
				}
			}
		}

		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components;
		private MainMenu mainMenu1;
		private Button PrevTechBut;
		private Button NextTechBut;
		private Button ViewVideoBut;
		private Button SaveBut;
		private DataGrid WorkoutGrid;
		private DataGridTextBoxColumn Tag;
		private DataGridTextBoxColumn Value;
		private DataGridTableStyle dataGridTableStyle1;
		private Label NotesLBL;
		/// <summary>
		/// Clean up any resources being used.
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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{ 
			this.mainMenu1 = new MainMenu();
			this.PrevTechBut = new Button();
			this.NextTechBut = new Button();
			this.ViewVideoBut = new Button();
			this.SaveBut = new Button();
			this.WorkoutGrid = new DataGrid();
			this.dataGridTableStyle1 = new DataGridTableStyle();
			this.Tag = new DataGridTextBoxColumn();
			this.Value = new DataGridTextBoxColumn();
			this.NotesLBL = new Label();
			this.SuspendLayout();
			// 
			// PrevTechBut
			// 
			this.PrevTechBut.Location = new System.Drawing.Point(3, 210);
			this.PrevTechBut.Name = "PrevTechBut";
			this.PrevTechBut.Size = new System.Drawing.Size(95, 20);
			this.PrevTechBut.TabIndex = 1;
			this.PrevTechBut.Text = "<<Prev Tech";
			this.PrevTechBut.Click += new System.EventHandler(this.PrevTechBut_Click);
			// 
			// NextTechBut
			// 
			this.NextTechBut.Location = new System.Drawing.Point(122, 210);
			this.NextTechBut.Name = "NextTechBut";
			this.NextTechBut.Size = new System.Drawing.Size(90, 20);
			this.NextTechBut.TabIndex = 2;
			this.NextTechBut.Text = "Next Tech>>";		
			this.NextTechBut.Click += new System.EventHandler(this.NextTechBut_Click);
			// 
			// ViewVideoBut
			// 
			this.ViewVideoBut.Location = new System.Drawing.Point(122, 236);
			this.ViewVideoBut.Name = "ViewVideoBut";
			this.ViewVideoBut.Size = new System.Drawing.Size(90, 20);
			this.ViewVideoBut.TabIndex = 3;
			this.ViewVideoBut.Text = "View Video";		
			this.ViewVideoBut.Click += new System.EventHandler(this.ViewVideoBut_Click);
			// 
			// SaveBut
			// 
			this.SaveBut.Location = new System.Drawing.Point(3, 236);
			this.SaveBut.Name = "SaveBut";
			this.SaveBut.Size = new System.Drawing.Size(95, 20);
			this.SaveBut.TabIndex = 4;
			this.SaveBut.Text = "Save to Diary";
			this.SaveBut.Click += new System.EventHandler(this.SaveBut_Click);
			// 
			// WorkoutGrid
			// 
			this.WorkoutGrid.BackgroundColor = Color.FromArgb((System.Byte)128, (System.Byte)128, (System.Byte)128);
			this.WorkoutGrid.Location = new System.Drawing.Point(0, 3);
			this.WorkoutGrid.Name = "WorkoutGrid";
			this.WorkoutGrid.Size = new System.Drawing.Size(240, 171);
			this.WorkoutGrid.TabIndex = 5;
			// 
			// dataGridTableStyle1
			// 
			this.WorkoutGrid.TableStyles.Add(this.dataGridTableStyle1);
			this.dataGridTableStyle1.GridColumnStyles.Add(this.Tag);
			this.dataGridTableStyle1.GridColumnStyles.Add(this.Value);
			this.dataGridTableStyle1.MappingName = "Workout";
			// 
			// Tag
			// 
			this.Tag.MappingName = "Tag";
			this.Tag.Width = 75;
			// 
			// Value
			// 
			this.Value.MappingName = "Value";
			this.Value.Width = 125;
			// 
			// NotesLBL
			// 
			this.NotesLBL.Location = new System.Drawing.Point(3, 177);
			this.NotesLBL.Name = "NotesLBL";
			this.NotesLBL.Size = new System.Drawing.Size(225, 30);
			// 
			// PrePlannedWorkoutForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.NotesLBL);
			this.Controls.Add(this.WorkoutGrid);
			this.Controls.Add(this.SaveBut);
			this.Controls.Add(this.ViewVideoBut);
			this.Controls.Add(this.NextTechBut);
			this.Controls.Add(this.PrevTechBut);
			this.Menu = this.mainMenu1;
			this.Name = "PrePlannedWorkoutForm";
			this.Text = "Pre-Planned";
			this.ResumeLayout(false);
		}
		#endregion


		private void PrevTechBut_Click(object sender, EventArgs e)
		{
			// Decrements first, then clamps: from index 0 it goes to -1, returns to 0 and shows
			// the message without redisplaying.
			cur_tech_idx--;
			if (cur_tech_idx < 0) {
				cur_tech_idx = 0;
				MessageBox.Show("This is the first technique in the workout.", "First technique.");
				return;
			}
			display_technique_data();
		}

		private void NextTechBut_Click(object sender, EventArgs e)
		{
			cur_tech_idx++;
			// Clamps to the last index: with 5 techniques, index 4 goes to 5, returns to 4 and
			// only the message appears.
			if (cur_tech_idx > (alltechs.Techniques.Count-1)) {
				cur_tech_idx = alltechs.Techniques.Count-1;
				MessageBox.Show("You are done - this was the last technique.","Workout Completed.");
				return;
			}
			display_technique_data();
		}

		private void SaveBut_Click(object sender, EventArgs e)
		{

			// With no workout loaded the list is empty, so indexing it would fail.
			if (alltechs.Techniques.Count <= 0) {
				MessageBox.Show("You must select a workout first", "Invalid File.");
				return;
			}
			aTechnique at = (aTechnique) alltechs.Techniques[cur_tech_idx];
			// The dialog receives the current technique and the user name, and its Save button
			// writes into that technique.
			saveWorkout saveform = new saveWorkout(at, cur_user);
			// ShowDialog blocks until the dialog ends; Close then releases it.
			saveform.ShowDialog();
			saveform.Close();
		}

		private void ViewVideoBut_Click(object sender, EventArgs e)
		{
			if (alltechs.Techniques.Count <= 0) {
				MessageBox.Show("You must select a workout first", "Invalid File.");
				return;
			}
			aTechnique at = (aTechnique) alltechs.Techniques[cur_tech_idx];

			// look for a video for this technique
			string fullname = WorkoutVideos.Srch4Video(at);
			if (fullname == null) {
				return;
			}
			// The path replaces the technique notes in the label until the next display.
			NotesLBL.Text = fullname;
			WorkoutVideos.launchwmplayer(fullname);
		}
	}
}
