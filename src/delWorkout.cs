/*
 * Lists the pre-planned workout files (*.pdb) of the program's data folder in a sorted list box
 * and deletes the one the user picks. The constructor fills the list once. Each delete passes the
 * bare file name to ppcDb.DeleteFile and then rebuilds the list from disk.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace renravex
{
	/// <summary>
	/// Modal form that lists the pre-planned workout files (*.pdb) of the data folder and deletes
	/// the chosen one.
	/// </summary>
	public class delWorkout : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private MainMenu mainMenu1;
		private Label label1;
		private ListBox WorkoutsLB;
		private Button DeleteBut;
		private Button CloseBut;
		private ppcDb pdb = new ppcDb();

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{ 
			this.mainMenu1 = new MainMenu();
			this.label1 = new Label();
			this.WorkoutsLB = new ListBox();
			this.DeleteBut = new Button();
			this.CloseBut = new Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(11, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(218, 20);
			this.label1.Text = "Pre-Planned Workouts";
			// 
			// WorkoutsLB
			// 
			this.WorkoutsLB.Location = new System.Drawing.Point(11, 30);
			this.WorkoutsLB.Name = "WorkoutsLB";
			this.WorkoutsLB.Size = new System.Drawing.Size(218, 198);
			this.WorkoutsLB.Sorted = true;
			this.WorkoutsLB.TabIndex = 0;
			// 
			// DeleteBut
			// 
			this.DeleteBut.Location = new System.Drawing.Point(11, 236);
			this.DeleteBut.Name = "DeleteBut";
			this.DeleteBut.Size = new System.Drawing.Size(72, 22);
			this.DeleteBut.TabIndex = 1;
			this.DeleteBut.Text = "Delete";
			this.DeleteBut.Click += new System.EventHandler(this.DeleteBut_Click);
			// 
			// CloseBut
			// 
			this.CloseBut.Location = new System.Drawing.Point(115, 236);
			this.CloseBut.Name = "CloseBut";
			this.CloseBut.Size = new System.Drawing.Size(72, 22);
			this.CloseBut.TabIndex = 2;
			this.CloseBut.Text = "Close";
			this.CloseBut.Click += new System.EventHandler(this.CloseBut_Click);
			// 
			// delWorkout
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.CloseBut);
			this.Controls.Add(this.DeleteBut);
			this.Controls.Add(this.WorkoutsLB);
			this.Controls.Add(this.label1);
			this.Menu = this.mainMenu1;
			this.Name = "delWorkout";
			this.Text = "Delete Pre-Planned";
			this.ResumeLayout(false);
		}
		#endregion

		public delWorkout()
		{
			InitializeComponent();
			list_workouts();
		}

		// Fills the list with the names of the *.pdb files in the data folder.
		private void list_workouts()
		{
			WorkoutsLB.Items.Clear();
			string dir = pdb.getDbDir(null);
			// getDbDir(null) returns the folder itself, or null when it can't be found, which
			// leaves the list empty.
			if (dir == null) {
				return;
			}
			System.IO.FileInfo[] files = new System.IO.DirectoryInfo(dir).GetFiles("*.pdb");
			foreach (System.IO.FileInfo fi in files) {
				WorkoutsLB.Items.Add(fi.Name);
			}
		}

		private void DeleteBut_Click(object sender, EventArgs e)
		{
			if (WorkoutsLB.SelectedIndex < 0) {
				MessageBox.Show("You must select a workout first", "Invalid File.");
				return;
			}
			// DeleteFile joins the bare name to the data folder and skips a file that is already
			// gone.
			pdb.DeleteFile((string)WorkoutsLB.SelectedItem);
			// Reading the folder again keeps the list in step with what is on disk.
			list_workouts();
		}

		private void CloseBut_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}
	}
}
