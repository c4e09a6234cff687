using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace renravex
{
	/// <summary>
	/// Exercise browser of one body part, opened by the body-part buttons of the Body Chart tab.
	/// Lists the techniques of that body part under their equipment; the chosen one can be saved to
	/// the diary, its history shown and its video played.
	/// </summary>
	public class BodyChartTreeView : System.Windows.Forms.Form
	{
		private string cur_user;        // name of current user
		private bool is_eval_version;	// is this the eval version
		private string bodypart;        // body part whose techniques are listed
		private allTechniques alltechs;
		private VideoHandler WorkoutVideos = new VideoHandler();
		/// <summary>
		/// The technique of the selected node; null while an equipment node or nothing is selected.
		/// </summary>
		private aTechnique selected_technique;

		public BodyChartTreeView(allTechniques ualltechs, string ucur_user, bool uis_eval_version, string ubodypart)
		{
			alltechs = ualltechs;
			cur_user = ucur_user;
			is_eval_version = uis_eval_version;
			bodypart = ubodypart;

			InitializeComponent();
			this.Text = bodypart;

			// load the exercise database
			ppcDb pdb = new ppcDb();
			alltechs.LoadWorkoutData(pdb.getDbDir(pdb.TECHNIQUES_FILENAME));
			list_techniques();
		}

		// fill the tree: a node for each equipment, the techniques of this body part under it
		private void list_techniques()
		{
			TechniquesTreeView.Nodes.Clear();
			foreach (aTechnique at in alltechs.Techniques) {
				if (!bodypart.Equals(at.BodyPartName)) {
					continue;
				}
				TreeNode eqnode = null;
				foreach (TreeNode tn in TechniquesTreeView.Nodes) {
					if (tn.Text.Equals(at.equipmentName)) {
						eqnode = tn;
						break;
					}
				}
				if (eqnode == null) {
					eqnode = TechniquesTreeView.Nodes.Add(at.equipmentName);
				}
				TreeNode technode = eqnode.Nodes.Add(at.techniqueName);
				technode.Tag = at;
			}
		}

		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components;
		private MainMenu mainMenu1;
		private TreeView TechniquesTreeView;
		private Label NotesLBL;
		private Button SaveBut;
		private Button HistoryBut;
		private Button VideoBut;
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
			this.TechniquesTreeView = new TreeView();
			this.NotesLBL = new Label();
			this.SaveBut = new Button();
			this.HistoryBut = new Button();
			this.VideoBut = new Button();
			this.SuspendLayout();
			// 
			// TechniquesTreeView
			// 
			this.TechniquesTreeView.Location = new System.Drawing.Point(0, 0);
			this.TechniquesTreeView.Name = "TechniquesTreeView";
			this.TechniquesTreeView.Size = new System.Drawing.Size(240, 160);
			this.TechniquesTreeView.TabIndex = 0;
			this.TechniquesTreeView.AfterSelect += new TreeViewEventHandler(this.TechniquesTreeView_AfterSelect);
			// 
			// NotesLBL
			// 
			this.NotesLBL.Location = new System.Drawing.Point(3, 164);
			this.NotesLBL.Name = "NotesLBL";
			this.NotesLBL.Size = new System.Drawing.Size(234, 66);
			// 
			// SaveBut
			// 
			this.SaveBut.Location = new System.Drawing.Point(3, 236);
			this.SaveBut.Name = "SaveBut";
			this.SaveBut.Size = new System.Drawing.Size(72, 22);
			this.SaveBut.TabIndex = 1;
			this.SaveBut.Text = "Save";
			this.SaveBut.Click += new System.EventHandler(this.SaveBut_Click);
			// 
			// HistoryBut
			// 
			this.HistoryBut.Location = new System.Drawing.Point(84, 236);
			this.HistoryBut.Name = "HistoryBut";
			this.HistoryBut.Size = new System.Drawing.Size(72, 22);
			this.HistoryBut.TabIndex = 2;
			this.HistoryBut.Text = "History";
			this.HistoryBut.Click += new System.EventHandler(this.HistoryBut_Click);
			// 
			// VideoBut
			// 
			this.VideoBut.Enabled = false;
			this.VideoBut.Location = new System.Drawing.Point(165, 236);
			this.VideoBut.Name = "VideoBut";
			this.VideoBut.Size = new System.Drawing.Size(72, 22);
			this.VideoBut.TabIndex = 3;
			this.VideoBut.Text = "Video";
			this.VideoBut.Click += new System.EventHandler(this.VideoBut_Click);
			// 
			// BodyChartTreeView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.VideoBut);
			this.Controls.Add(this.HistoryBut);
			this.Controls.Add(this.SaveBut);
			this.Controls.Add(this.NotesLBL);
			this.Controls.Add(this.TechniquesTreeView);
			this.Menu = this.mainMenu1;
			this.Name = "BodyChartTreeView";
			this.Text = "Body Chart";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// A technique node shows its body position and notes and enables Video when its file is
		/// found; an equipment node clears the choice.
		/// </summary>
		private void TechniquesTreeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			selected_technique = e.Node.Tag as aTechnique;
			if (selected_technique == null) {
				NotesLBL.Text = " ";
				VideoBut.Enabled = false;
				return;
			}
			NotesLBL.Text = "Body Position: " + selected_technique.BodyPosition + "\n" + selected_technique.Notes;
			VideoBut.Enabled = WorkoutVideos.Srch4Video(selected_technique) != null;
		}

		private void SaveBut_Click(object sender, EventArgs e)
		{
			// saveWorkout itself refuses an empty technique with "First select a technique."
			aTechnique at = selected_technique;
			if (at == null) {
				at = new aTechnique();
			}
			saveWorkout saveform = new saveWorkout(at, cur_user);
			saveform.ShowDialog();
			saveform.Close();
		}

		private void HistoryBut_Click(object sender, EventArgs e)
		{
			// WrkOutHist shows "Not Selected." when handed no technique
			WrkOutHist histform = new WrkOutHist(selected_technique, cur_user, is_eval_version);
			histform.ShowDialog();
			histform.Close();
		}

		private void VideoBut_Click(object sender, EventArgs e)
		{
			string fullname = WorkoutVideos.Srch4Video(selected_technique);
			// the file may have gone since the technique was selected
			if (fullname == null) {
				return;
			}
			WorkoutVideos.launchwmplayer(fullname);
		}
	}
}
