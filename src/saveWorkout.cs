/*
 * Records one performed technique for a user in a dialog. Sets and reps come from drop-down lists,
 * the weight is typed with on-screen digit buttons into a text box, and the units come from two
 * radio buttons. Save checks the technique name and requires a weight that parses as an int. It
 * then writes weight, units, sets and reps into the technique it was given and calls save2db with
 * the user name. Close ends the dialog with Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Data.Common;
using System.Data.SqlTypes;

namespace renravex
{
	public class saveWorkout : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private MainMenu mainMenu1;
		private ComboBox SetCB;
		private Label label1;
		private ComboBox RepsCB;
		private Label label2;
		private Panel panel1;
		private RadioButton LBSRB;
		private RadioButton KGRB;
		private TextBox WeightTF;
		private Label label3;
		private Button backspaceBut;
		private Button button0;
		private Button button9;
		private Button button8;
		private Button button7;
		private Button button6;
		private Button button5;
		private Button button4;
		private Button button3;
		private Button button2;
		private Button button1;
		private Button closeBut;
		private Button saveBut;
		/// <summary>
		/// The technique given by the caller; saveBut_Click writes WeightValue, Units, Sets and
		/// Reps into it.
		/// </summary>
		private aTechnique at;
		/// <summary>
		/// May be null; it is passed unchanged to save2db.
		/// </summary>
		private string cur_user;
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
			this.SetCB = new ComboBox();
			this.label1 = new Label();
			this.RepsCB = new ComboBox();
			this.label2 = new Label();
			this.panel1 = new Panel();
			this.LBSRB = new RadioButton();
			this.KGRB = new RadioButton();
			this.WeightTF = new TextBox();
			this.label3 = new Label();
			this.backspaceBut = new Button();
			this.button0 = new Button();
			this.button9 = new Button();
			this.button8 = new Button();
			this.button7 = new Button();
			this.button6 = new Button();
			this.button5 = new Button();
			this.button4 = new Button();
			this.button3 = new Button();
			this.button2 = new Button();
			this.button1 = new Button();
			this.closeBut = new Button();
			this.saveBut = new Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// SetCB
			// 
			this.SetCB.Items.Add("1");
			this.SetCB.Items.Add("2");
			this.SetCB.Items.Add("3");
			this.SetCB.Items.Add("4");
			this.SetCB.Items.Add("5");
			this.SetCB.Items.Add("6");
			this.SetCB.Items.Add("7");
			this.SetCB.Items.Add("8");
			this.SetCB.Items.Add("9");
			this.SetCB.Items.Add("10");
			this.SetCB.Location = new System.Drawing.Point(47, 22);
			this.SetCB.Name = "SetCB";
			this.SetCB.Size = new System.Drawing.Size(45, 22);
			this.SetCB.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(11, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(30, 20);
			this.label1.Text = "Sets";
			// 
			// RepsCB
			// 
			this.RepsCB.Items.Add("1");
			this.RepsCB.Items.Add("2");
			this.RepsCB.Items.Add("3");
			this.RepsCB.Items.Add("4");
			this.RepsCB.Items.Add("5");
			this.RepsCB.Items.Add("6");
			this.RepsCB.Items.Add("7");
			this.RepsCB.Items.Add("8");
			this.RepsCB.Items.Add("9");
			this.RepsCB.Items.Add("10");
			this.RepsCB.Items.Add("11");
			this.RepsCB.Items.Add("12");
			this.RepsCB.Items.Add("13");
			this.RepsCB.Items.Add("14");
			this.RepsCB.Items.Add("15");
			this.RepsCB.Items.Add("16");
			this.RepsCB.Items.Add("17");
			this.RepsCB.Items.Add("18");
			this.RepsCB.Items.Add("19");
			this.RepsCB.Items.Add("20");
			this.RepsCB.Location = new System.Drawing.Point(160, 20);
			this.RepsCB.Name = "RepsCB";
			this.RepsCB.Size = new System.Drawing.Size(45, 22);
			this.RepsCB.TabIndex = 2;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(111, 22);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 20);
			this.label2.Text = "Reps";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.LBSRB);
			this.panel1.Controls.Add(this.KGRB);
			this.panel1.Location = new System.Drawing.Point(157, 50);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(48, 56);
			// 
			// LBSRB
			// 
			this.LBSRB.Location = new System.Drawing.Point(8, 8);
			this.LBSRB.Name = "LBSRB";
			this.LBSRB.Size = new System.Drawing.Size(40, 20);
			this.LBSRB.TabIndex = 0;
			this.LBSRB.Text = "LBs";
			// 
			// KGRB
			// 
			this.KGRB.Checked = true;
			this.KGRB.Location = new System.Drawing.Point(8, 33);
			this.KGRB.Name = "KGRB";
			this.KGRB.Size = new System.Drawing.Size(40, 20);
			this.KGRB.TabIndex = 1;
			this.KGRB.Text = "KG";
			// 
			// WeightTF
			// 
			this.WeightTF.Location = new System.Drawing.Point(71, 65);
			this.WeightTF.Name = "WeightTF";
			this.WeightTF.Size = new System.Drawing.Size(80, 21);
			this.WeightTF.TabIndex = 8;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(5, 65);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 16);
			this.label3.Text = "Weight";
			// 
			// backspaceBut
			// 
			this.backspaceBut.Location = new System.Drawing.Point(131, 206);
			this.backspaceBut.Name = "backspaceBut";
			this.backspaceBut.Size = new System.Drawing.Size(72, 20);
			this.backspaceBut.TabIndex = 26;
			this.backspaceBut.Text = "Backspace";
			this.backspaceBut.Click += new System.EventHandler(this.backspaceBut_Click);
			// 
			// button0
			// 
			this.button0.Location = new System.Drawing.Point(83, 206);
			this.button0.Name = "button0";
			this.button0.Size = new System.Drawing.Size(32, 20);
			this.button0.TabIndex = 27;
			this.button0.Text = "0";
			this.button0.Click += new System.EventHandler(this.button0_Click);
			// 
			// button9
			// 
			this.button9.Location = new System.Drawing.Point(131, 182);
			this.button9.Name = "button9";
			this.button9.Size = new System.Drawing.Size(32, 20);
			this.button9.TabIndex = 28;
			this.button9.Text = "9";
			this.button9.Click += new System.EventHandler(this.button9_Click);
			// 
			// button8
			// 
			this.button8.Location = new System.Drawing.Point(83, 182);
			this.button8.Name = "button8";
			this.button8.Size = new System.Drawing.Size(32, 20);
			this.button8.TabIndex = 29;
			this.button8.Text = "8";
			this.button8.Click += new System.EventHandler(this.button8_Click);
			// 
			// button7
			// 
			this.button7.Location = new System.Drawing.Point(35, 182);
			this.button7.Name = "button7";
			this.button7.Size = new System.Drawing.Size(32, 20);
			this.button7.TabIndex = 30;
			this.button7.Text = "7";
			this.button7.Click += new System.EventHandler(this.button7_Click);
			// 
			// button6
			// 
			this.button6.Location = new System.Drawing.Point(131, 150);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(32, 20);
			this.button6.TabIndex = 31;
			this.button6.Text = "6";
			this.button6.Click += new System.EventHandler(this.button6_Click);
			// 
			// button5
			// 
			this.button5.Location = new System.Drawing.Point(83, 150);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(32, 20);
			this.button5.TabIndex = 32;
			this.button5.Text = "5";
			this.button5.Click += new System.EventHandler(this.button5_Click);
			// 
			// button4
			// 
			this.button4.Location = new System.Drawing.Point(35, 150);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(32, 20);
			this.button4.TabIndex = 33;
			this.button4.Text = "4";
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(131, 118);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(32, 20);
			this.button3.TabIndex = 34;
			this.button3.Text = "3";
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(83, 118);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(32, 20);
			this.button2.TabIndex = 35;
			this.button2.Text = "2";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(35, 118);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(32, 20);
			this.button1.TabIndex = 36;
			this.button1.Text = "1";
			this.button1.Click += new System.EventHandler(this.button1_Click_1);
			// 
			// closeBut
			// 
			this.closeBut.Location = new System.Drawing.Point(115, 238);
			this.closeBut.Name = "closeBut";
			this.closeBut.Size = new System.Drawing.Size(72, 20);
			this.closeBut.TabIndex = 37;
			this.closeBut.Text = "Close";
			this.closeBut.Click += new System.EventHandler(this.closeBut_Click);
			// 
			// saveBut
			// 
			this.saveBut.Location = new System.Drawing.Point(11, 238);
			this.saveBut.Name = "saveBut";
			this.saveBut.Size = new System.Drawing.Size(72, 20);
			this.saveBut.TabIndex = 38;
			this.saveBut.Text = "Save";
			this.saveBut.Click += new System.EventHandler(this.saveBut_Click);
			// 
			// saveWorkout
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.backspaceBut);
			this.Controls.Add(this.button0);
			this.Controls.Add(this.button9);
			this.Controls.Add(this.button8);
			this.Controls.Add(this.button7);
			this.Controls.Add(this.button6);
			this.Controls.Add(this.button5);
			this.Controls.Add(this.button4);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.closeBut);
			this.Controls.Add(this.saveBut);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.WeightTF);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.RepsCB);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.SetCB);
			this.Menu = this.mainMenu1;
			this.Name = "saveWorkout";
			this.Text = "Save Workout";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		public saveWorkout(aTechnique uat, string ucur_user)
		{
			InitializeComponent();
			at = uat;
			cur_user = ucur_user;
			if (cur_user != null) {
				this.Text = "Save Workout " + cur_user;
			}
			else {
				this.Text = "Save Workout - No User Selected.";
			}
			// This assignment comes last, so the title shown is the exercise name; it also
			// requires uat to be non-null.
			this.Text = "Exercise: " + at.techniqueName;
			// Both lists start at "1", so index 2 selects "3" sets and index 9 selects "10" reps.
			SetCB.SelectedIndex = 2;
			RepsCB.SelectedIndex = 9;
		}

		private void button1_Click_1(object sender, EventArgs e)
		{
			// Each digit button appends its digit, so pressing 7 then 5 gives "75".
			WeightTF.Text = WeightTF.Text + "1";
		}

		private void button2_Click(object sender, EventArgs e)
		{
			WeightTF.Text = WeightTF.Text + "2";
		}

		private void button3_Click(object sender, EventArgs e)
		{
			WeightTF.Text = WeightTF.Text + "3";
		}

		private void button4_Click(object sender, EventArgs e)
		{
			WeightTF.Text = WeightTF.Text + "4";
		}

		private void button5_Click(object sender, EventArgs e)
		{
			WeightTF.Text = WeightTF.Text + "5";
		}

		private void button6_Click(object sender, EventArgs e)
		{
			WeightTF.Text = WeightTF.Text + "6";
		}

		private void button7_Click(object sender, EventArgs e)
		{
			WeightTF.Text = WeightTF.Text + "7";
		}

		private void button8_Click(object sender, EventArgs e)
		{
			WeightTF.Text = WeightTF.Text + "8";
		}

		private void button9_Click(object sender, EventArgs e)
		{
			WeightTF.Text = WeightTF.Text + "9";
		}

		private void button0_Click(object sender, EventArgs e)
		{
			WeightTF.Text = WeightTF.Text + "0";
		}

		private void backspaceBut_Click(object sender, EventArgs e)
		{
			// Empty text returns early, because Remove with index -1 would throw; otherwise "75"
			// becomes "7".
			int l = WeightTF.Text.Length;
			if (l <= 0) {
				return;
			}
			WeightTF.Text = WeightTF.Text.Remove(l - 1, 1);
		}

		private void closeBut_Click(object sender, EventArgs e)
		{
			// Setting DialogResult on a form shown with ShowDialog closes it.
			this.DialogResult = DialogResult.Cancel;
		}

		private void saveBut_Click(object sender, EventArgs e)
		{
			string errmsg;

			// The name comes from the caller's technique, so this fails only when that technique
			// has no name.
			if (at.techniqueName == null || at.techniqueName.Length <= 0) {
				MessageBox.Show("First select a technique.", "Invalid Input.");
				return;
			}
			if (WeightTF.Text == null || WeightTF.Text.Length <= 0) {
				MessageBox.Show("You must enter a value for weight.", "Invalid Input.");
				return;
			}
			// The text is stored before the parse check, so a rejected entry stays in WeightValue.
			at.WeightValue = WeightTF.Text;
			try {
				// Only whole numbers pass, so the weight must be digits only and fit in an int.
				System.Int32.Parse(at.WeightValue);
			}
			catch {
				MessageBox.Show("numeric value for weight required.", "Invalid Input.");
				return;
			}
			// KG is checked by default, so without a user choice the units are "KG".
			if (KGRB.Checked) {
				at.Units = "KG";
			}
			else {
				at.Units = "LBs";
			}
			// The items were added as strings, so the selected item casts to string.
			at.Sets = (string)SetCB.SelectedItem;
			at.Reps = (string)RepsCB.SelectedItem;
			errmsg = "";
			// Nonzero return from save2db means failure; errmsg then holds its message.
			if (at.save2db(cur_user, ref errmsg) == 0) {
				// Neither result closes the dialog; the user ends it with Close.
				MessageBox.Show("Workout Saved.", "Workout Saved");
			}
			else {
				MessageBox.Show(errmsg, "Save error");
			}
		}
	}
}
