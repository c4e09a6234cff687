/*
 * Runs the main window of a workout-tracking program. The constructor reads the first user name
 * from users.dat, chooses evaluation mode from the size reported by allTechniques, and shows the
 * front body chart. Form1_Load then runs the trial check, asks for vital info if that file is
 * missing, fills the pre-planned workout tree and attaches both tree selection handlers. A leaf
 * chosen in the pre-planned tree is stored in SelectedPrePlannedFile, which the load and info
 * buttons read. Body-part buttons and menu items each open a modal dialog, and most of them are
 * given cur_user and the evaluation flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using Kolsoft.SecureTrial;


namespace renravex
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		
		
		//two pictures as resources that will be swapped in and out
		public static string FRONTIMAGE = "renravex.frontview-text.bmp";
		/// <summary>
		/// showimage reads both names as full manifest resource names through
		/// GetManifestResourceStream. If an embedded bitmap is renamed, the string here must change
		/// too, or the Bitmap constructor gets no stream and fails.
		/// </summary>
		public static string REARIMAGE = "renravex.rearview-text.bmp";


		/// <summary>
		/// The flag is set once in the constructor and read by showimage, Form1_Load, the tab
		/// handler and most dialogs. It decides whether the trial check runs and which body-part
		/// buttons stay enabled.
		/// </summary>
		public evalVersion eval_version = new evalVersion();

		/// <summary>
		/// Passed unchanged to every BodyChartTreeView. The constructor also uses its getDBSize
		/// result to choose evaluation mode.
		/// </summary>
		public allTechniques alltechs = new allTechniques();
		/// <summary>
		/// Resolves paths in the data directory for users.dat and the *.pdb workout files, and
		/// checks whether the vital-info file exists.
		/// </summary>
		private ppcDb pdb = new ppcDb();
		/// <summary>
		/// Used here only for its NO_USER value, which is the name used when no user can be read.
		/// </summary>
		private aTechnique at = new aTechnique();
		/// <summary>
		/// Starts out null, so the constructor always fills it from getFirstUser. It can end up as
		/// NO_USER, and that value is still passed on to the dialogs.
		/// </summary>
		string cur_user;
 
		/// <summary>
		/// Starts as REARIMAGE so that the constructor's first showimage call flips it to the front
		/// view. That matches the designer text "Show Rear View" on ChangeViewBut.
		/// </summary>
		private string nowshowingimage = REARIMAGE;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage prePlannedTabPage;
        private System.Windows.Forms.TabPage BYOTabPage;
        private System.Windows.Forms.Button ChestBut;
        private System.Windows.Forms.Button bicepbut;
        private System.Windows.Forms.Button ForearmBut;
        private System.Windows.Forms.Button QuadBut;
        private System.Windows.Forms.Button AbductorBut;
        private System.Windows.Forms.Button AdductorBut;
        private System.Windows.Forms.Button HandWristBut;
        private System.Windows.Forms.Button CoreBut;
        private System.Windows.Forms.Button ShoulderBut;
        private System.Windows.Forms.Button ChangeViewBut;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button TricepBut;
        private System.Windows.Forms.Button HamStringBut;
        private System.Windows.Forms.Button CalveBut;
        private System.Windows.Forms.Button BackBut;
        private System.Windows.Forms.Button UpperBodyBut;
        private System.Windows.Forms.Button TotalBodyBut;
        private System.Windows.Forms.Button LowerBodyBut;
        private System.Windows.Forms.Button NeckBut;
        private System.Windows.Forms.Button GlutesBut;
        /// <summary>
        /// Maps a workout file name to a short description, which becomes the tree group, and to a
        /// long description, which is shown by the info button.
        /// </summary>
        PrePlannedWorkoutObj PrePlannedHelper = new PrePlannedWorkoutObj();
        private System.Windows.Forms.MenuItem EnterCardioMI;
        private System.Windows.Forms.MenuItem DelPrePlannedMI;
        private System.Windows.Forms.MenuItem UpdPPMI;
        private System.Windows.Forms.Button LoadPrePlannedWorkoutBut;
        private System.Windows.Forms.TreeView PrePlannedWorkoutsTreeView;
        private System.Windows.Forms.Button WorkoutInfoBut;
        private System.Windows.Forms.MenuItem PaceCalcMI;
        private System.Windows.Forms.MenuItem OneRepMaxMI;
        private System.Windows.Forms.MenuItem CardioDurMI;
        private System.Windows.Forms.MenuItem CardioDistMI;
        private System.Windows.Forms.MenuItem AboutMI;
        private System.Windows.Forms.MenuItem StTrnHistMI;
        private System.Windows.Forms.MenuItem CardioHistMI;
        private System.Windows.Forms.MenuItem StrTrnGrphMI;
        private System.Windows.Forms.TabPage FitTesttabPage1;
        private System.Windows.Forms.MenuItem FitTestMI;
        private System.Windows.Forms.TreeView FitTestTreeView;
        /// <summary>
        /// Supplies the test-name constants compared with fitness tree node text, plus save2db and
        /// the Norms value read after a successful save.
        /// </summary>
        FitTestCls FitTest = new FitTestCls();
        private System.Windows.Forms.MenuItem UpdVitalInfoMI;


		/// <summary>
		/// Holds the file name of the last leaf picked in the pre-planned tree. It is null until a
		/// leaf is picked and is never reset, so it survives a refresh of the list.
		/// </summary>
		string SelectedPrePlannedFile;

		/// <summary>
		/// InitializeComponent must run first, because showimage below shows, hides and enables
		/// buttons and sets pictureBox1.Image.
		/// </summary>
		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();


			// cur_user has no initializer, so this branch always runs when the form is built.
			if (cur_user == null || cur_user.Length <= 0)
            {
                cur_user = getFirstUser();
                // The title shows the user only when a real name was read; otherwise the designer
                // title "Build your Body" stays.
                if (cur_user != null && !cur_user.Equals(at.NO_USER))
                {
                    this.Text = "Lanterel "+cur_user;
                }
            }

			// A getDBSize result of at most 60000 turns evaluation mode on, and a larger one turns
			// it off. The flag has to be set before showimage runs, because showimage reads it to
			// decide which buttons stay enabled.
			if(alltechs.getDBSize() <= 60000)
				eval_version.setEvalVersionState(true);
			else
				eval_version.setEvalVersionState(false);
			
			// The first call flips the rear starting value to the front view and loads its bitmap.
			showimage();

		}

        /// <summary>
        /// return first user from the username list
        /// </summary>
        /// <returns></returns>
        string getFirstUser()
        {
            // Reads users.dat one character at a time into a 50-character buffer until it reaches
            // the first comma, and returns the characters before it. For example, a file starting
            // "ann,bob," yields "ann". A missing file, a file with no comma, or a read error
            // yields NO_USER.
            StreamReader tr = null;
            try
            {
                tr = new StreamReader(pdb.getDbDir("users.dat"));
                char[] buf = new char[50];
                int i = 0;
                while (tr.Peek() >= 0)
                {
                    tr.Read(buf, i, 1);
                    if (buf[i] == ',')
                    {
                        buf[i] = '\0';
                        // Only the i characters before the comma are copied, so the comma is not
                        // part of the returned name.
                        string sret = new string(buf, 0, i);
                        tr.Close();
                        return sret;

                    }
                    i++;
                }
                tr.Close();
            }
            catch
            {
                // The reader is closed on the error path as well, because the catch returns
                // immediately.
                if (tr != null)
                    tr.Close();
                return at.NO_USER;
            }

            return at.NO_USER;

        }

        /// <summary>
        /// Rebuilds the pre-planned tree from every *.pdb file in the data directory. Each distinct
        /// short description becomes a top-level node, and each file name becomes a child under its
        /// description. For example, a.pdb and b.pdb described "Legs" and c.pdb described "Arms"
        /// give Legs{a.pdb, b.pdb} and Arms{c.pdb}, in the order GetFiles returns them. Any
        /// exception is written to the console and leaves whatever nodes were added before it.
        /// </summary>
        void list_workouts()
        {
            int nfiles = 0;
            // Clearing first lets the method run again, from a tab change or the refresh menu,
            // without duplicating groups.
            PrePlannedWorkoutsTreeView.Nodes.Clear();
            int i = 0;
            // j counts the top-level nodes added so far, so Nodes[0] to Nodes[j-1] are the groups
            // searched for each file.
            int j = 0;
            try
            {
                // With a null file name, getDbDir yields the data directory itself, which is then
                // listed.
                string dir = pdb.getDbDir(null);
                System.IO.DirectoryInfo di = new System.IO.DirectoryInfo( dir );

                System.IO.FileInfo[] rgFiles = di.GetFiles("*.pdb");

                nfiles = rgFiles.Length;

                bool found = false;

                for (i = 0; i < nfiles; i++)
                {
                    found = false;
                    string shortdescr = PrePlannedHelper.getShortDescr(rgFiles[i].Name);

                    //check for descriptions already in treeview
                    for (int k = 0; k < j; k++)
                    {
                        // Exact, case-sensitive match on the group text. A matching group gets the
                        // file as one more child, and the search stops.
                        if (PrePlannedWorkoutsTreeView.Nodes[k].Text.Equals(shortdescr))
                        {
                            System.Windows.Forms.TreeNode tn = PrePlannedWorkoutsTreeView.Nodes[k];
                            tn.Nodes.Add(rgFiles[i].Name);
                            found = true;
                            break;
                        }
                    }

                    if(!found)
                    {
                        // This is a new description: add a group, then put the file under it.
                        // After the increment, j-1 is the index of the group just added.
                        PrePlannedWorkoutsTreeView.Nodes.Add(shortdescr);
                        j++;

                        System.Windows.Forms.TreeNode tn = PrePlannedWorkoutsTreeView.Nodes[j-1];
                        tn.Nodes.Add(rgFiles[i].Name);

                    }
                }
            }
            catch (System.Exception excpt)
            {
                string s  = excpt.ToString();
                System.Console.WriteLine("The process failed: {0}", s );
            }
            

        }

		/// <summary>
		/// Toggles the body chart. It flips nowshowingimage, shows the nine buttons for that side
		/// and hides the other nine, and relabels ChangeViewBut to name the other side. It then
		/// loads the matching embedded bitmap. Enabled values change only in evaluation mode;
		/// otherwise the buttons keep the designer's default enabled state.
		/// </summary>
		public void showimage()
		{
			if(nowshowingimage.Equals(FRONTIMAGE))
			{
				//show rear image

				nowshowingimage = REARIMAGE;

				ChestBut.Hide();
				CoreBut.Hide();
				bicepbut.Hide();
				ForearmBut.Hide();
				HandWristBut.Hide();
				AbductorBut.Hide();
				AdductorBut.Hide();
				QuadBut.Hide();
				ShoulderBut.Hide();
                TricepBut.Show();
                BackBut.Show();
                CalveBut.Show();
                HamStringBut.Show();
                GlutesBut.Show();
                NeckBut.Show();
                UpperBodyBut.Show();
                TotalBodyBut.Show();
                LowerBodyBut.Show();
                ChangeViewBut.Text = "Show Front View";

                // On the rear side in evaluation mode, only Glutes, Upper Body and Lower Body stay
                // usable.
                if (eval_version.getEvalState())
                {
                    TricepBut.Enabled = false;
                    BackBut.Enabled = false;
                    CalveBut.Enabled = false;
                    BackBut.Enabled = false;
                    HamStringBut.Enabled = false;
                    GlutesBut.Enabled = true;
                    NeckBut.Enabled = false;
                    UpperBodyBut.Enabled = true;
                    TotalBodyBut.Enabled = false;
                    LowerBodyBut.Enabled = true;

                }
			}
			else
			{
				//show front image

				nowshowingimage = FRONTIMAGE;

				ChestBut.Show();
				CoreBut.Show();
				bicepbut.Show();
				ForearmBut.Show();
				HandWristBut.Show();
				AbductorBut.Show();
				AdductorBut.Show();
				QuadBut.Show();
				ShoulderBut.Show();

                // On the front side in evaluation mode, only Chest, Bicep and Shoulder stay
                // usable.
                if (eval_version.getEvalState())
                {
                    ChestBut.Enabled = true;
                    CoreBut.Enabled = false;
                    bicepbut.Enabled = true;
                    ForearmBut.Enabled = false;
                    HandWristBut.Enabled = false;
                    AdductorBut.Enabled = false;
                    AbductorBut.Enabled = false;
                    QuadBut.Enabled = false;
                    AbductorBut.Enabled = false;
                    ShoulderBut.Enabled = true;
                }

                TricepBut.Hide();
                BackBut.Hide();
                CalveBut.Hide();
                HamStringBut.Hide();
                GlutesBut.Hide();
                NeckBut.Hide();
                UpperBodyBut.Hide();
                TotalBodyBut.Hide();
                LowerBodyBut.Hide();
                ChangeViewBut.Text = "Show Rear View";
			}

			// The bitmap is read from the executing assembly's manifest resources, using the full
			// name now held in nowshowingimage.
			Assembly a = Assembly.GetExecutingAssembly();

			Bitmap mybmp = new Bitmap(a.GetManifestResourceStream(nowshowingimage));
			// The old image is disposed only after the new one is assigned, so the picture box
			// never holds a disposed bitmap. Disposing it stops each toggle from leaving a bitmap
			// behind.
			Image oldbmp = pictureBox1.Image;
			pictureBox1.Image = mybmp;
			if (oldbmp != null)
				oldbmp.Dispose();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is released only on an explicit Dispose, not when called from a
			// finalizer.
			if( disposing && components != null )
			{
				components.Dispose();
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
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Speed and Agility");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Dash");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Pro Agility");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Dot Drill");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Strength, Power, Endurance");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Bench Press");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Vertical Jump");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Dips");
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("Push Ups");
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("Chin Ups");
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("Sit Ups");
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("1 Rep Max - Bench Press");
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("1 Rep Max - Lat Pull");
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("1 Rep Max - Leg Press");
            System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode("1 Rep Max - Arm Curl");
            System.Windows.Forms.TreeNode treeNode16 = new System.Windows.Forms.TreeNode("Flexibility");
            System.Windows.Forms.TreeNode treeNode17 = new System.Windows.Forms.TreeNode("Sit and Reach");
            System.Windows.Forms.TreeNode treeNode18 = new System.Windows.Forms.TreeNode("Trunk Rotation");
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.CardioDurMI = new System.Windows.Forms.MenuItem();
            this.CardioDistMI = new System.Windows.Forms.MenuItem();
            this.CardioHistMI = new System.Windows.Forms.MenuItem();
            this.StTrnHistMI = new System.Windows.Forms.MenuItem();
            this.StrTrnGrphMI = new System.Windows.Forms.MenuItem();
            this.FitTestMI = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.EnterCardioMI = new System.Windows.Forms.MenuItem();
            this.DelPrePlannedMI = new System.Windows.Forms.MenuItem();
            this.UpdPPMI = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.PaceCalcMI = new System.Windows.Forms.MenuItem();
            this.OneRepMaxMI = new System.Windows.Forms.MenuItem();
            this.UpdVitalInfoMI = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.AboutMI = new System.Windows.Forms.MenuItem();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.prePlannedTabPage = new System.Windows.Forms.TabPage();
            this.WorkoutInfoBut = new System.Windows.Forms.Button();
            this.LoadPrePlannedWorkoutBut = new System.Windows.Forms.Button();
            this.PrePlannedWorkoutsTreeView = new System.Windows.Forms.TreeView();
            this.BYOTabPage = new System.Windows.Forms.TabPage();
            this.TricepBut = new System.Windows.Forms.Button();
            this.HamStringBut = new System.Windows.Forms.Button();
            this.CalveBut = new System.Windows.Forms.Button();
            this.BackBut = new System.Windows.Forms.Button();
            this.UpperBodyBut = new System.Windows.Forms.Button();
            this.TotalBodyBut = new System.Windows.Forms.Button();
            this.LowerBodyBut = new System.Windows.Forms.Button();
            this.NeckBut = new System.Windows.Forms.Button();
            this.GlutesBut = new System.Windows.Forms.Button();
            this.ChestBut = new System.Windows.Forms.Button();
            this.bicepbut = new System.Windows.Forms.Button();
            this.ForearmBut = new System.Windows.Forms.Button();
            this.QuadBut = new System.Windows.Forms.Button();
            this.AbductorBut = new System.Windows.Forms.Button();
            this.AdductorBut = new System.Windows.Forms.Button();
            this.HandWristBut = new System.Windows.Forms.Button();
            this.CoreBut = new System.Windows.Forms.Button();
            this.ShoulderBut = new System.Windows.Forms.Button();
            this.ChangeViewBut = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.FitTesttabPage1 = new System.Windows.Forms.TabPage();
            this.FitTestTreeView = new System.Windows.Forms.TreeView();
            this.tabControl1.SuspendLayout();
            this.prePlannedTabPage.SuspendLayout();
            this.BYOTabPage.SuspendLayout();
            this.FitTesttabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            this.mainMenu1.MenuItems.Add(this.menuItem3);
            this.mainMenu1.MenuItems.Add(this.menuItem4);
            // 
            // menuItem1
            // 
            this.menuItem1.MenuItems.Add(this.CardioDurMI);
            this.menuItem1.MenuItems.Add(this.CardioDistMI);
            this.menuItem1.MenuItems.Add(this.CardioHistMI);
            this.menuItem1.MenuItems.Add(this.StTrnHistMI);
            this.menuItem1.MenuItems.Add(this.StrTrnGrphMI);
            this.menuItem1.MenuItems.Add(this.FitTestMI);
            this.menuItem1.Text = "Reports";
            // 
            // CardioDurMI
            // 
            this.CardioDurMI.Text = "Cardio Duration Graph";
            this.CardioDurMI.Click += new System.EventHandler(this.CardioDurMI_Click);
            // 
            // CardioDistMI
            // 
            this.CardioDistMI.Text = "Cardio Distance Graph";
            this.CardioDistMI.Click += new System.EventHandler(this.CardioDistMI_Click);
            // 
            // CardioHistMI
            // 
            this.CardioHistMI.Text = "Cardio Workout History";
            this.CardioHistMI.Click += new System.EventHandler(this.CardioHistMI_Click);
            // 
            // StTrnHistMI
            // 
            this.StTrnHistMI.Text = "Strength Training History";
            this.StTrnHistMI.Click += new System.EventHandler(this.StTrnHistMI_Click);
            // 
            // StrTrnGrphMI
            // 
            this.StrTrnGrphMI.Text = "Strength Training Graph";
            this.StrTrnGrphMI.Click += new System.EventHandler(this.StrTrnGrphMI_Click);
            // 
            // FitTestMI
            // 
            this.FitTestMI.Text = "Fitness Test Results";
            this.FitTestMI.Click += new System.EventHandler(this.FitTestMI_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.MenuItems.Add(this.EnterCardioMI);
            this.menuItem2.MenuItems.Add(this.DelPrePlannedMI);
            this.menuItem2.MenuItems.Add(this.UpdPPMI);
            this.menuItem2.Text = "Workouts";
            // 
            // EnterCardioMI
            // 
            this.EnterCardioMI.Text = "Enter Cardio Workout";
            this.EnterCardioMI.Click += new System.EventHandler(this.EnterCardioMI_Click);
            // 
            // DelPrePlannedMI
            // 
            this.DelPrePlannedMI.Text = "Delete Pre-Planned";
            this.DelPrePlannedMI.Click += new System.EventHandler(this.DelPrePlannedMI_Click);
            // 
            // UpdPPMI
            // 
            this.UpdPPMI.Text = "refresh Pre-Planned";
            this.UpdPPMI.Click += new System.EventHandler(this.UpdPPMI_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.MenuItems.Add(this.PaceCalcMI);
            this.menuItem3.MenuItems.Add(this.OneRepMaxMI);
            this.menuItem3.MenuItems.Add(this.UpdVitalInfoMI);
            this.menuItem3.Text = "Misc";
            // 
            // PaceCalcMI
            // 
            this.PaceCalcMI.Text = "Pace Calc";
            this.PaceCalcMI.Click += new System.EventHandler(this.PaceCalcMI_Click);
            // 
            // OneRepMaxMI
            // 
            this.OneRepMaxMI.Text = "1 Rep Max";
            this.OneRepMaxMI.Click += new System.EventHandler(this.OneRepMaxMI_Click);
            // 
            // UpdVitalInfoMI
            // 
            this.UpdVitalInfoMI.Text = "Vital Info";
            this.UpdVitalInfoMI.Click += new System.EventHandler(this.UpdVitalInfoMI_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.MenuItems.Add(this.AboutMI);
            this.menuItem4.Text = "Help";
            // 
            // AboutMI
            // 
            this.AboutMI.Text = "About";
            this.AboutMI.Click += new System.EventHandler(this.AboutMI_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.prePlannedTabPage);
            this.tabControl1.Controls.Add(this.BYOTabPage);
            this.tabControl1.Controls.Add(this.FitTesttabPage1);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(240, 265);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.TabControl_SelectedIndexChanged);

            // 
            // prePlannedTabPage
            // 
            this.prePlannedTabPage.Controls.Add(this.WorkoutInfoBut);
            this.prePlannedTabPage.Controls.Add(this.LoadPrePlannedWorkoutBut);
            this.prePlannedTabPage.Controls.Add(this.PrePlannedWorkoutsTreeView);
            this.prePlannedTabPage.Location = new System.Drawing.Point(0, 0);
            this.prePlannedTabPage.Name = "prePlannedTabPage";
            this.prePlannedTabPage.Size = new System.Drawing.Size(240, 242);
            this.prePlannedTabPage.Text = "Pre-Planned";
            // 
            // WorkoutInfoBut
            // 
            this.WorkoutInfoBut.Location = new System.Drawing.Point(4, 219);
            this.WorkoutInfoBut.Name = "WorkoutInfoBut";
            this.WorkoutInfoBut.Size = new System.Drawing.Size(99, 20);
            this.WorkoutInfoBut.TabIndex = 8;
            this.WorkoutInfoBut.Text = "Workout Info";
            this.WorkoutInfoBut.Click += new System.EventHandler(this.WorkoutInfoBut_Click);
            // 
            // LoadPrePlannedWorkoutBut
            // 
            this.LoadPrePlannedWorkoutBut.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.LoadPrePlannedWorkoutBut.Location = new System.Drawing.Point(120, 219);
            this.LoadPrePlannedWorkoutBut.Name = "LoadPrePlannedWorkoutBut";
            this.LoadPrePlannedWorkoutBut.Size = new System.Drawing.Size(103, 20);
            this.LoadPrePlannedWorkoutBut.TabIndex = 7;
            this.LoadPrePlannedWorkoutBut.Text = "Load Workout";
            this.LoadPrePlannedWorkoutBut.Click += new System.EventHandler(this.LoadPrePlannedWorkoutBut_Click_1);
            // 
            // PrePlannedWorkoutsTreeView
            // 
            this.PrePlannedWorkoutsTreeView.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.PrePlannedWorkoutsTreeView.Location = new System.Drawing.Point(-1, 0);
            this.PrePlannedWorkoutsTreeView.Name = "PrePlannedWorkoutsTreeView";
            this.PrePlannedWorkoutsTreeView.Size = new System.Drawing.Size(241, 198);
            this.PrePlannedWorkoutsTreeView.TabIndex = 4;
            // 
            // BYOTabPage
            // 
            this.BYOTabPage.Controls.Add(this.TricepBut);
            this.BYOTabPage.Controls.Add(this.HamStringBut);
            this.BYOTabPage.Controls.Add(this.CalveBut);
            this.BYOTabPage.Controls.Add(this.BackBut);
            this.BYOTabPage.Controls.Add(this.UpperBodyBut);
            this.BYOTabPage.Controls.Add(this.TotalBodyBut);
            this.BYOTabPage.Controls.Add(this.LowerBodyBut);
            this.BYOTabPage.Controls.Add(this.NeckBut);
            this.BYOTabPage.Controls.Add(this.GlutesBut);
            this.BYOTabPage.Controls.Add(this.ChestBut);
            this.BYOTabPage.Controls.Add(this.bicepbut);
            this.BYOTabPage.Controls.Add(this.ForearmBut);
            this.BYOTabPage.Controls.Add(this.QuadBut);
            this.BYOTabPage.Controls.Add(this.AbductorBut);
            this.BYOTabPage.Controls.Add(this.AdductorBut);
            this.BYOTabPage.Controls.Add(this.HandWristBut);
            this.BYOTabPage.Controls.Add(this.CoreBut);
            this.BYOTabPage.Controls.Add(this.ShoulderBut);
            this.BYOTabPage.Controls.Add(this.ChangeViewBut);
            this.BYOTabPage.Controls.Add(this.pictureBox1);
            this.BYOTabPage.Location = new System.Drawing.Point(0, 0);
            this.BYOTabPage.Name = "BYOTabPage";
            this.BYOTabPage.Size = new System.Drawing.Size(232, 239);
            this.BYOTabPage.Text = "Body Chart";
            // 
            // TricepBut
            // 
            this.TricepBut.Location = new System.Drawing.Point(7, 83);
            this.TricepBut.Name = "TricepBut";
            this.TricepBut.Size = new System.Drawing.Size(45, 20);
            this.TricepBut.TabIndex = 19;
            this.TricepBut.Text = "Tricep";
            this.TricepBut.Click += new System.EventHandler(this.TricepBut_Click);
            // 
            // HamStringBut
            // 
            this.HamStringBut.Location = new System.Drawing.Point(132, 195);
            this.HamStringBut.Name = "HamStringBut";
            this.HamStringBut.Size = new System.Drawing.Size(72, 20);
            this.HamStringBut.TabIndex = 18;
            this.HamStringBut.Text = "Hamstring";
            this.HamStringBut.Click += new System.EventHandler(this.HamStringBut_Click);
            // 
            // CalveBut
            // 
            this.CalveBut.Location = new System.Drawing.Point(76, 195);
            this.CalveBut.Name = "CalveBut";
            this.CalveBut.Size = new System.Drawing.Size(50, 20);
            this.CalveBut.TabIndex = 17;
            this.CalveBut.Text = "Calves";
            this.CalveBut.Click += new System.EventHandler(this.CalveBut_Click);
            // 
            // BackBut
            // 
            this.BackBut.Location = new System.Drawing.Point(78, 73);
            this.BackBut.Name = "BackBut";
            this.BackBut.Size = new System.Drawing.Size(48, 20);
            this.BackBut.TabIndex = 16;
            this.BackBut.Text = "Back";
            this.BackBut.Click += new System.EventHandler(this.BackBut_Click);
            // 
            // UpperBodyBut
            // 
            this.UpperBodyBut.Location = new System.Drawing.Point(152, 93);
            this.UpperBodyBut.Name = "UpperBodyBut";
            this.UpperBodyBut.Size = new System.Drawing.Size(81, 20);
            this.UpperBodyBut.TabIndex = 15;
            this.UpperBodyBut.Text = "Upper Body";
            this.UpperBodyBut.Click += new System.EventHandler(this.UpperBodyBut_Click);
            // 
            // TotalBodyBut
            // 
            this.TotalBodyBut.Location = new System.Drawing.Point(152, 119);
            this.TotalBodyBut.Name = "TotalBodyBut";
            this.TotalBodyBut.Size = new System.Drawing.Size(81, 20);
            this.TotalBodyBut.TabIndex = 14;
            this.TotalBodyBut.Text = "Total Body";
            this.TotalBodyBut.Click += new System.EventHandler(this.TotalBodyBut_Click);
            // 
            // LowerBodyBut
            // 
            this.LowerBodyBut.Location = new System.Drawing.Point(152, 152);
            this.LowerBodyBut.Name = "LowerBodyBut";
            this.LowerBodyBut.Size = new System.Drawing.Size(81, 20);
            this.LowerBodyBut.TabIndex = 13;
            this.LowerBodyBut.Text = "Lower Body";
            this.LowerBodyBut.Click += new System.EventHandler(this.LowerBodyBut_Click);
            // 
            // NeckBut
            // 
            this.NeckBut.Location = new System.Drawing.Point(114, 38);
            this.NeckBut.Name = "NeckBut";
            this.NeckBut.Size = new System.Drawing.Size(49, 20);
            this.NeckBut.TabIndex = 12;
            this.NeckBut.Text = "Neck";
            this.NeckBut.Click += new System.EventHandler(this.NeckBut_Click);
            // 
            // GlutesBut
            // 
            this.GlutesBut.Location = new System.Drawing.Point(78, 139);
            this.GlutesBut.Name = "GlutesBut";
            this.GlutesBut.Size = new System.Drawing.Size(48, 20);
            this.GlutesBut.TabIndex = 11;
            this.GlutesBut.Text = "Glutes";
            this.GlutesBut.Click += new System.EventHandler(this.GlutesBut_Click);
            // 
            // ChestBut
            // 
            this.ChestBut.Location = new System.Drawing.Point(84, 64);
            this.ChestBut.Name = "ChestBut";
            this.ChestBut.Size = new System.Drawing.Size(42, 20);
            this.ChestBut.TabIndex = 10;
            this.ChestBut.Text = "Chest";
            this.ChestBut.Click += new System.EventHandler(this.ChestBut_Click);
            // 
            // bicepbut
            // 
            this.bicepbut.Location = new System.Drawing.Point(7, 73);
            this.bicepbut.Name = "bicepbut";
            this.bicepbut.Size = new System.Drawing.Size(41, 20);
            this.bicepbut.TabIndex = 9;
            this.bicepbut.Text = "Bicep";
            this.bicepbut.Click += new System.EventHandler(this.bicepbut_Click);
            // 
            // ForearmBut
            // 
            this.ForearmBut.Location = new System.Drawing.Point(0, 99);
            this.ForearmBut.Name = "ForearmBut";
            this.ForearmBut.Size = new System.Drawing.Size(58, 20);
            this.ForearmBut.TabIndex = 8;
            this.ForearmBut.Text = "Forearm";
            this.ForearmBut.Click += new System.EventHandler(this.ForearmBut_Click);
            // 
            // QuadBut
            // 
            this.QuadBut.Location = new System.Drawing.Point(7, 156);
            this.QuadBut.Name = "QuadBut";
            this.QuadBut.Size = new System.Drawing.Size(58, 20);
            this.QuadBut.TabIndex = 7;
            this.QuadBut.Text = "Quads";
            this.QuadBut.Click += new System.EventHandler(this.QuadBut_Click);
            // 
            // AbductorBut
            // 
            this.AbductorBut.Location = new System.Drawing.Point(81, 178);
            this.AbductorBut.Name = "AbductorBut";
            this.AbductorBut.Size = new System.Drawing.Size(159, 20);
            this.AbductorBut.TabIndex = 6;
            this.AbductorBut.Text = "Abductor (Outer Thigh)";
            this.AbductorBut.Click += new System.EventHandler(this.AbductorBut_Click);
            // 
            // AdductorBut
            // 
            this.AdductorBut.Location = new System.Drawing.Point(7, 208);
            this.AdductorBut.Name = "AdductorBut";
            this.AdductorBut.Size = new System.Drawing.Size(156, 20);
            this.AdductorBut.TabIndex = 5;
            this.AdductorBut.Text = "Adductor (Inner Thigh)";
            this.AdductorBut.Click += new System.EventHandler(this.AdductorBut_Click);
            // 
            // HandWristBut
            // 
            this.HandWristBut.Location = new System.Drawing.Point(152, 126);
            this.HandWristBut.Name = "HandWristBut";
            this.HandWristBut.Size = new System.Drawing.Size(81, 20);
            this.HandWristBut.TabIndex = 4;
            this.HandWristBut.Text = "Hand/Wrist";
            this.HandWristBut.Click += new System.EventHandler(this.HandWristBut_Click);
            // 
            // CoreBut
            // 
            this.CoreBut.Location = new System.Drawing.Point(84, 99);
            this.CoreBut.Name = "CoreBut";
            this.CoreBut.Size = new System.Drawing.Size(43, 20);
            this.CoreBut.TabIndex = 3;
            this.CoreBut.Text = "Core";
            this.CoreBut.Click += new System.EventHandler(this.CoreBut_Click);
            // 
            // ShoulderBut
            // 
            this.ShoulderBut.Location = new System.Drawing.Point(168, 56);
            this.ShoulderBut.Name = "ShoulderBut";
            this.ShoulderBut.Size = new System.Drawing.Size(65, 20);
            this.ShoulderBut.TabIndex = 2;
            this.ShoulderBut.Text = "Shoulder";
            this.ShoulderBut.Click += new System.EventHandler(this.ShoulderBut_Click);
            // 
            // ChangeViewBut
            // 
            this.ChangeViewBut.Location = new System.Drawing.Point(54, 4);
            this.ChangeViewBut.Name = "ChangeViewBut";
            this.ChangeViewBut.Size = new System.Drawing.Size(136, 20);
            this.ChangeViewBut.TabIndex = 1;
            this.ChangeViewBut.Text = "Show Rear View";
            this.ChangeViewBut.Click += new System.EventHandler(this.ChangeViewBut_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(40, 30);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(164, 209);
            // 
            // FitTesttabPage1
            // 
            this.FitTesttabPage1.Controls.Add(this.FitTestTreeView);
            this.FitTesttabPage1.Location = new System.Drawing.Point(0, 0);
            this.FitTesttabPage1.Name = "FitTesttabPage1";
            this.FitTesttabPage1.Size = new System.Drawing.Size(240, 242);
            this.FitTesttabPage1.Text = "Fitness Testing";
            // 
            // FitTestTreeView
            // 
            this.FitTestTreeView.Location = new System.Drawing.Point(8, 3);
            this.FitTestTreeView.Name = "FitTestTreeView";
            treeNode2.Tag = "Dash";
            treeNode2.Text = "Dash";
            treeNode3.Tag = "Pro Agility";
            treeNode3.Text = "Pro Agility";
            treeNode4.Tag = "Dot Drill";
            treeNode4.Text = "Dot Drill";
            treeNode1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode2,
            treeNode3,
            treeNode4});
            treeNode1.Tag = "SpeedAgility";
            treeNode1.Text = "Speed and Agility";
            treeNode6.Tag = "Bench Press";
            treeNode6.Text = "Bench Press";
            treeNode7.Tag = "Vertical Jump";
            treeNode7.Text = "Vertical Jump";
            treeNode8.Tag = "Dips";
            treeNode8.Text = "Dips";
            treeNode9.Tag = "Push Ups";
            treeNode9.Text = "Push Ups";
            treeNode10.Tag = "Chin Ups";
            treeNode10.Text = "Chin Ups";
            treeNode11.Tag = "Sit Ups";
            treeNode11.Text = "Sit Ups";
            treeNode12.Tag = "1 Rep Max - Bench Press";
            treeNode12.Text = "1 Rep Max - Bench Press";
            treeNode13.Tag = "1 Rep Max - Lat Pull";
            treeNode13.Text = "1 Rep Max - Lat Pull";
            treeNode14.Tag = "1 Rep Max - Leg Press";
            treeNode14.Text = "1 Rep Max - Leg Press";
            treeNode15.Tag = "1 Rep Max - Arm Curl";
            treeNode15.Text = "1 Rep Max - Arm Curl";
            treeNode5.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode6,
            treeNode7,
            treeNode8,
            treeNode9,
            treeNode10,
            treeNode11,
            treeNode12,
            treeNode13,
            treeNode14,
            treeNode15});
            treeNode5.Tag = "SpeedPower";
            treeNode5.Text = "Strength, Power, Endurance";
            treeNode17.Tag = "Sit and Reach";
            treeNode17.Text = "Sit and Reach";
            treeNode18.Tag = "Trunk Rotation";
            treeNode18.Text = "Trunk Rotation";
            treeNode16.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode17,
            treeNode18});
            treeNode16.Text = "Flexibility";
            this.FitTestTreeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode5,
            treeNode16});
            this.FitTestTreeView.Size = new System.Drawing.Size(225, 237);
            this.FitTestTreeView.TabIndex = 34;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.tabControl1);
            this.Menu = this.mainMenu1;
            this.Name = "Form1";
            this.Text = "Build your Body";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.tabControl1.ResumeLayout(false);
            this.prePlannedTabPage.ResumeLayout(false);
            this.BYOTabPage.ResumeLayout(false);
            this.FitTesttabPage1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion


        /// <summary>
        /// Each click flips the view, so after showimage the button text always names the side that
        /// is not showing.
        /// </summary>
        private void ChangeViewBut_Click(object sender, System.EventArgs e)
        {
            showimage();
        }

        /// <summary>
        /// Rescans the data directory so that workout files added or removed since the last listing
        /// appear in the tree.
        /// </summary>
        private void UpdPPMI_Click(object sender, System.EventArgs e)
        {
            list_workouts();
            MessageBox.Show("The list of pre-planned workouts has been updated.");
        }

        private void LoadPrePlannedWorkoutBut_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Startup after construction runs in this order: trial check and evaluation messages, the
        /// vital-info prompt if needed, the workout list, and finally the tree handlers.
        /// </summary>
        private void Form1_Load(object sender, System.EventArgs e)
        {
            if (eval_version.getEvalState())
            {
                // Only evaluation mode constructs and checks the trial object. Otherwise the
                // method goes straight to the vital-info check.
                SecureTrial trial2 = new SecureTrial("stdiary", 7, "http://www.lanterel.example", "YOUR_SECURETRIAL_KEY");
                bool trialIsValid;
                trialIsValid = trial2.CheckTrialPeriod();
                // When the trial period is no longer valid, the form is closed and the rest of
                // startup is skipped. The close is queued, as the form can't close while it is
                // still being created.
                if (!trialIsValid)
                {
                    this.BeginInvoke(new MethodInvoker(this.Close));
                    return;
                }

                MessageBox.Show("This evaluation version contains only the Pocket PC software and a small number of videos. The full version includes over 700 videos. BYOB@Home also has a desktop application which can be used to pre-plan your workouts, view additional reports and more.",
                    "Evaluation Version");

                MessageBox.Show("To browse videos & record on the fly workouts for a specific body part - goto the Body Chart tab",
                    "Navigating the Body Chart.");
            }

            // When the vital-info file is absent, the modal myVitalInfo dialog must be finished
            // before the workout list is built and the handlers are attached.
            if (!pdb.FileExists(pdb.VITALINFOFILENAME))
            {
                myVitalInfo mvi = new myVitalInfo();
                mvi.ShowDialog();
                mvi.Close();
                mvi.Dispose();
            }

            // First fill of the pre-planned tree. The tab handler and the refresh menu call
            // list_workouts again later.
            list_workouts();

            this.PrePlannedWorkoutsTreeView.AfterSelect += new
                TreeViewEventHandler(AfterPrePlannedSelect);

            this.FitTestTreeView.AfterSelect += new
                TreeViewEventHandler(AfterFitTestSelect);

        }

        /// <summary>
        /// Accepts only leaf nodes, which are the file names. An empty tree or a group node leaves
        /// SelectedPrePlannedFile unchanged.
        /// </summary>
        void AfterPrePlannedSelect(object sender,
                System.Windows.Forms.TreeViewEventArgs e)
        {
            if (PrePlannedWorkoutsTreeView.Nodes.Count <= 0)
                return;
            // An unexpanded top-level node is ignored here. An expanded one still has children,
            // because list_workouts gives every group at least one, so the next check drops it.
            if (e.Node.Parent == null && !e.Node.IsExpanded)
                return;
            if (e.Node.Nodes.Count > 0)
                return;

            // once drilled down to the actual file, set up things so we know the
            // selected schedule
            SelectedPrePlannedFile = e.Node.Text;

        }



        /// <summary>
        /// Opens the body-part exercise browser modally for one category string. Each button
        /// handler passes its own fixed literal, and that string reaches BodyChartTreeView
        /// unchanged.
        /// </summary>
        void showform(string bodypart)
        {
            BodyChartTreeView bctv = new BodyChartTreeView(alltechs, cur_user, eval_version.getEvalState(),bodypart);

            bctv.ShowDialog();
            bctv.Close();

        }

        /// <summary>
        /// Selecting tab 0 re-lists the workouts every time. Tab 1 shows a hint only in evaluation
        /// mode, and tab 2 needs nothing here.
        /// </summary>
        void TabControl_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (tabControl1.SelectedIndex == 0) // do predefined, just refresh list
            {
                list_workouts();

            }
                

            if(tabControl1.SelectedIndex == 1)
            {
                if(eval_version.getEvalState())
                {
                    MessageBox.Show("Click on a body part to browse exercise videos for that body part. Note: the version that you purchase contains over 700 exercises, each with videos.",
                        "Navigating the Body Chart.");
                }

            }

        }

        /// <summary>
        /// Uses the file name stored by AfterPrePlannedSelect. Until a leaf has been picked, the
        /// null check below stops here with a message.
        /// </summary>
        private void LoadPrePlannedWorkoutBut_Click_1(object sender, System.EventArgs e)
        {

            // show the prepopulated workout form, load the defaults, allow users to:
            // 1) edit them
            // 2) perform the workout
            // 3) save that workout off under a different name, which will show up in the dropdown

            if (SelectedPrePlannedFile == null)
            {
                MessageBox.Show("You must first drill down to a workout.", "Selection Error.");
                return;
            }

            PrePlannedWorkoutForm pw1 = new PrePlannedWorkoutForm(cur_user, SelectedPrePlannedFile, eval_version.getEvalState());
            // The form disposes itself when the file holds no techniques; its message ends it.
            if (pw1.IsDisposed)
                return;
            pw1.ShowDialog();
            pw1.Close();
            pw1.Dispose();

        }

        /// <summary>
        /// Uses whatever file was last selected. If none has been selected yet, getLongDescr is
        /// given null.
        /// </summary>
        private void WorkoutInfoBut_Click(object sender, System.EventArgs e)
        {
            string s = PrePlannedHelper.getLongDescr(SelectedPrePlannedFile);
            MessageBox.Show(s );
        }

        /// <summary>
        /// Body-part handlers differ only in the fixed category string they pass to showform.
        /// Changing a literal changes what the browser is asked to show.
        /// </summary>
        private void bicepbut_Click(object sender, System.EventArgs e)
        {
            showform("Arms-Bicep");
        }

        private void TricepBut_Click(object sender, System.EventArgs e)
        {
            showform("Arms-Tricep");
        }

        private void BackBut_Click(object sender, System.EventArgs e)
        {
            showform("Back");
        }

        private void ChestBut_Click(object sender, System.EventArgs e)
        {
            showform("Chest");
        }

        private void CoreBut_Click(object sender, System.EventArgs e)
        {
            showform("Core");
        }

        private void ForearmBut_Click(object sender, System.EventArgs e)
        {
            showform("Forearm");
        }

        private void TotalBodyBut_Click(object sender, System.EventArgs e)
        {
            showform("Total Multi-Muscular");
        }

        private void HandWristBut_Click(object sender, System.EventArgs e)
        {
            showform("Hand & Wrist");
        }

        private void CalveBut_Click(object sender, System.EventArgs e)
        {
            showform("Legs-Calves");
        }

        private void HamStringBut_Click(object sender, System.EventArgs e)
        {
            showform("Legs-Hamstring");
        }

        private void AbductorBut_Click(object sender, System.EventArgs e)
        {
            showform("Legs-Hip Abductor");
        }

        private void AdductorBut_Click(object sender, System.EventArgs e)
        {
            showform("Adductor");
        }

        private void QuadBut_Click(object sender, System.EventArgs e)
        {
            showform("Legs-Quads");
        }

        private void GlutesBut_Click(object sender, System.EventArgs e)
        {
            showform("Lombard/Glutes");
        }

        private void LowerBodyBut_Click(object sender, System.EventArgs e)
        {
            showform("Lower Multi-Muscular");
        }

        private void NeckBut_Click(object sender, System.EventArgs e)
        {
            showform("Neck");
        }

        private void ShoulderBut_Click(object sender, System.EventArgs e)
        {
            showform("Shoulder");
        }

        private void UpperBodyBut_Click(object sender, System.EventArgs e)
        {
            showform("Upper Multi-Muscular");
        }

        /// <summary>
        /// The utility dialogs all follow the same pattern: show modally, then close and dispose
        /// once ShowDialog returns.
        /// </summary>
        private void PaceCalcMI_Click(object sender, System.EventArgs e)
        {
            PaceCalc pc = new PaceCalc();
            pc.ShowDialog();
            pc.Close();
            pc.Dispose();
        }

        private void OneRepMaxMI_Click(object sender, System.EventArgs e)
        {
            OneRepMax mi = new OneRepMax();
            mi.ShowDialog();
            mi.Close();
            mi.Dispose();
        }

        private void AboutMI_Click(object sender, System.EventArgs e)
        {
            about abt = new about();
            abt.ShowDialog();
            abt.Close();
            abt.Dispose();
        }

        private void CardioDistMI_Click(object sender, System.EventArgs e)
        {
            // One graph class serves both cardio menu items. The last argument is true here for
            // the "Cardio Distance Graph" item and false in CardioDurMI_Click for the duration
            // graph.
            cardioDistGraph cdg = new cardioDistGraph(cur_user, eval_version.getEvalState(), true);
            cdg.ShowDialog();
            cdg.Close();
            cdg.Dispose();
        }

        private void CardioDurMI_Click(object sender, System.EventArgs e)
        {
            cardioDistGraph cdg = new cardioDistGraph(cur_user,eval_version.getEvalState(), false);
            cdg.ShowDialog();
            cdg.Close();
            cdg.Dispose();
        }

        private void StTrnHistMI_Click(object sender, System.EventArgs e)
        {
            // The strength history report gets the user and the evaluation flag, like the other
            // reports.
            entireWorkoutHist mi = new entireWorkoutHist(cur_user, eval_version.getEvalState());
            mi.ShowDialog();
            mi.Close();
            mi.Dispose();
        }

        private void EnterCardioMI_Click(object sender, System.EventArgs e)
        {
            // Cardio entry gets only the user name, not the evaluation flag.
            CardioWorkout cw = new CardioWorkout(cur_user);
            cw.ShowDialog();
            cw.Close();
            cw.Dispose();

        }

        private void DelPrePlannedMI_Click(object sender, System.EventArgs e)
        {
            // delWorkout takes no arguments, and the tree is not rebuilt here. Listed files change
            // only when tab 0 is selected again or the refresh menu is used.
            delWorkout dw = new delWorkout();
            dw.ShowDialog();
            dw.Close();
            dw.Dispose();
        }

        private void CardioHistMI_Click(object sender, System.EventArgs e)
        {
            entireCardioHist mi = new entireCardioHist(cur_user, eval_version.getEvalState());
            mi.ShowDialog();
            mi.Close();
            mi.Dispose();

        }

        private void StrTrnGrphMI_Click(object sender, System.EventArgs e)
        {
            // The strength graph gets only the user name, not the evaluation flag.
            WorkoutHistoryGraph whg = new WorkoutHistoryGraph(cur_user);
            whg.ShowDialog();
            whg.Close();
            whg.Dispose();

        }


        /// <summary>
        /// Handles selection in the fitness test tree. A leaf's text is mapped to a test name,
        /// input prompt, help page and unit options, and one value is collected in a dialog. A
        /// confirmed, valid value is saved and the norms result is reported.
        /// </summary>
        void AfterFitTestSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // The same leaf-only rule as the pre-planned tree: category nodes have children and
            // return early.
            if (FitTestTreeView.Nodes.Count <= 0)
                return;
            if (e.Node.Parent == null && !e.Node.IsExpanded)
                return;
            if (e.Node.Nodes.Count > 0)
                return;

            bool inches_display = false;
            bool distance_option = false;
            bool weight_option = false;
            bool show_time = false;
            bool showGenericPrompts = true;

            string test = e.Node.Text;

            // Every matched branch replaces these NOT_AVAIL defaults, and an unmatched leaf
            // returns before they are used.
            string db_test_name = FitTest.NOT_AVAIL;
            string Data_Prompt = FitTest.NOT_AVAIL;
            string HelpFile = FitTest.NOT_AVAIL;

            // Matching is against node Text, so the designer node texts must equal the FitTest
            // constants; a leaf matching none of them gets the "pick a test" message. For example,
            // the dash branch is the only one that turns on both the distance-units prompt and the
            // time prompt.
            if (test.Equals(FitTest.DASH_TEST))
            {
                HelpFile = "speed__agility_test_proc.htm";
                distance_option = true;
                show_time = true;
                db_test_name = FitTest.DASH_TEST;
                Data_Prompt = "Distance";
                
            }
            else if (test.Equals(FitTest.DOT_DRILL_TEST))
            {
                HelpFile = "speed__agility_test_proc.htm";
                db_test_name = FitTest.DOT_DRILL_TEST;
                Data_Prompt = "Center Hits";
                
            }
            else if (test.Equals(FitTest.PRO_AGILITY_TEST))
            {
                HelpFile = "speed__agility_test_proc.htm";
                db_test_name = FitTest.PRO_AGILITY_TEST;
                Data_Prompt = "Time (Seconds)";
                
            }
            else if (test.Equals(FitTest.SIT_AND_REACH_TEST))
            {
                // Both flexibility tests share one help page and turn on the centimetre/inch
                // display.
                HelpFile = "flex_test_proc.htm";
                db_test_name = FitTest.SIT_AND_REACH_TEST;
                Data_Prompt = "Distance";
                inches_display = true;
            }
            else if (test.Equals(FitTest.TRUNK_ROTATION_TEST))
            {
                HelpFile = "flex_test_proc.htm";
                db_test_name = FitTest.TRUNK_ROTATION_TEST;
                Data_Prompt = "Distance";
                inches_display = true;
            }
            else if (test.Equals(FitTest.PUSH_UPS_TEST))
            {
                db_test_name = FitTest.PUSH_UPS_TEST;
                HelpFile = "str_power_test_proc.htm";
                Data_Prompt = "Push Ups in 1 Min.";
                
            }
            else if (test.Equals(FitTest.BENCH_PRESS_TEST))
            {
                // Bench press and the four 1-rep-max tests all prompt for "Weight" and turn on the
                // weight-units prompt.
                db_test_name = FitTest.BENCH_PRESS_TEST;
                HelpFile = "str_power_test_proc.htm";
                Data_Prompt = "Weight";
                weight_option = true;
            }
            else if (test.Equals(FitTest.VERTICAL_JUMP_TEST))
            {
                db_test_name = FitTest.VERTICAL_JUMP_TEST;
                HelpFile = "str_power_test_proc.htm";
                Data_Prompt = "Height";
                inches_display = true;
            }
            else if (test.Equals(FitTest.DIPS_TEST))
            {
                db_test_name = FitTest.DIPS_TEST;
                HelpFile = "str_power_test_proc.htm";
                Data_Prompt = "Number of Dips";
            }
            else if (test.Equals(FitTest.CHIN_UPS_TEST))
            {
                HelpFile = "str_power_test_proc.htm";
                db_test_name = FitTest.CHIN_UPS_TEST;
                Data_Prompt = "Number of Chin Ups";
            }
            else if (test.Equals(FitTest.SIT_UPS_TEST))
            {
                HelpFile = "str_power_test_proc.htm";
                db_test_name = FitTest.SIT_UPS_TEST;
                Data_Prompt = "Number of Sit Ups";
            }
            else if (test.Equals(FitTest.ONERM_MAX_TEST_BENCH_PRESS))
            {
                HelpFile = "str_power_test_proc.htm";
                db_test_name = FitTest.ONERM_MAX_TEST_BENCH_PRESS;
                Data_Prompt = "Weight";
                weight_option = true;
            }
            else if (test.Equals(FitTest.ONERM_MAX_TEST_LAT_PULL))
            {
                HelpFile = "str_power_test_proc.htm";
                db_test_name = FitTest.ONERM_MAX_TEST_LAT_PULL;
                Data_Prompt = "Weight";
                weight_option = true;
            }
            else if (test.Equals(FitTest.ONERM_MAX_TEST_LEG_PRESS))
            {
                HelpFile = "str_power_test_proc.htm";
                db_test_name = FitTest.ONERM_MAX_TEST_LEG_PRESS;
                Data_Prompt = "Weight";
                weight_option = true;
            }
            else if (test.Equals(FitTest.ONERM_MAX_TEST_ARM_CURL))
            {
                HelpFile = "str_power_test_proc.htm";
                db_test_name = FitTest.ONERM_MAX_TEST_ARM_CURL;
                Data_Prompt = "Weight";
                weight_option = true;
            }
            else
            {
                MessageBox.Show("You must first pick a Fitness Test", "Select Test");
                return;
            }

            // show input screen
            FitTstGet1DataPoint ft = new FitTstGet1DataPoint( db_test_name, Data_Prompt, HelpFile);

            // Each option flag is applied through its own enable call after construction and
            // before the dialog is shown.
            if (inches_display)
                ft.enableCMInches();

            if (distance_option)
                ft.enableDistanceUnitsPrompt();

            if (weight_option)
                ft.enableWeightUnitsPrompt();

            if (show_time)
                ft.enableTimePrompt();

            if (!showGenericPrompts)
                ft.disableGenericPrompts();

        
            DialogResult dr = ft.ShowDialog();


            // Nothing is saved on cancel or when the dialog marks its data invalid. In both cases
            // the dialog is still closed and disposed below.
            if (dr == DialogResult.OK)
            {
                if (ft.data_is_valid)
                {

                    // The node text is saved, not db_test_name. A return of 0 means success, and
                    // any other value shows the failure message. Norms is read only after a zero
                    // return, and a NOT_AVAIL value selects the plain "saved" message.
                    int ret = FitTest.save2db(test, cur_user, ft.Data);
                    if ( ret == 0)
                    {
                        if (!FitTest.Norms.Equals(FitTest.NOT_AVAIL))
                        {
                            MessageBox.Show("For your age and sex, your results are " + FitTest.Norms +
                                " when compared against Fitness Test Norms based on population studies. Use the reports and graphs on your PDA to track your progress.", "Data Saved");
                        }
                        else
                        {
                            MessageBox.Show("Your data has been saved. Use the reports and graphs on your PDA to track your progress.", "Data Saved");
                        }
                    }
                    else
                        MessageBox.Show("An error occurred while saving your data.", "Save failed");
                }

            }

            ft.Close();
            ft.Dispose();

        }

        private void FitTestMI_Click(object sender, System.EventArgs e)
        {
            // The fitness test report gets the user and the evaluation flag, like the other report
            // dialogs.
            FitTestRep1 mi = new FitTestRep1(cur_user, eval_version.getEvalState());
            mi.ShowDialog();
            mi.Close();
            mi.Dispose();

        }


        /// <summary>
        /// Opens on demand the same dialog that Form1_Load shows when the vital-info file is
        /// missing.
        /// </summary>
        private void UpdVitalInfoMI_Click(object sender, System.EventArgs e)
        {
            myVitalInfo mi = new myVitalInfo();
            mi.ShowDialog();
            mi.Close();
            mi.Dispose();
        }

    }
}
