using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace renravex
{
	/// <summary>
	/// Modal form that takes one result of a fitness test: a value, and when the test asks for
	/// them its units and its time in seconds. On OK it leaves the result in Data as
	/// "value|units|secs|" and sets data_is_valid.
	/// </summary>
	public class FitTstGet1DataPoint : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private MainMenu mainMenu1;
		private Label TestNameLBL;
		private Label PromptLBL;
		private TextBox DataTF;
		private Label UnitsLBL;
		private ComboBox UnitsCB;
		private Label TimeLBL;
		private TextBox TimeTF;
		private Button HelpBut;
		private Button OkBut;
		private Button CancelBut;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
		private string data_prompt;
		private string help_file;
		private bool show_generic = true;
		private bool show_units = false;
		private bool show_time = false;

		/// <summary>
		/// The result as "value|units|secs|": units "N/A" when none are asked, secs "-1" when no
		/// time is asked, value "N/A" when the value field is hidden.
		/// </summary>
		public string Data;
		/// <summary>
		/// True once OK was clicked with every shown field numeric.
		/// </summary>
		public bool data_is_valid = false;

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
			this.TestNameLBL = new Label();
			this.PromptLBL = new Label();
			this.DataTF = new TextBox();
			this.UnitsLBL = new Label();
			this.UnitsCB = new ComboBox();
			this.TimeLBL = new Label();
			this.TimeTF = new TextBox();
			this.HelpBut = new Button();
			this.OkBut = new Button();
			this.CancelBut = new Button();
			this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
			this.SuspendLayout();
			// 
			// TestNameLBL
			// 
			this.TestNameLBL.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.TestNameLBL.Location = new System.Drawing.Point(11, 10);
			this.TestNameLBL.Name = "TestNameLBL";
			this.TestNameLBL.Size = new System.Drawing.Size(218, 20);
			// 
			// PromptLBL
			// 
			this.PromptLBL.Location = new System.Drawing.Point(11, 45);
			this.PromptLBL.Name = "PromptLBL";
			this.PromptLBL.Size = new System.Drawing.Size(120, 20);
			// 
			// DataTF
			// 
			this.DataTF.Location = new System.Drawing.Point(137, 43);
			this.DataTF.Name = "DataTF";
			this.DataTF.Size = new System.Drawing.Size(80, 21);
			this.DataTF.TabIndex = 0;
			// 
			// UnitsLBL
			// 
			this.UnitsLBL.Location = new System.Drawing.Point(11, 80);
			this.UnitsLBL.Name = "UnitsLBL";
			this.UnitsLBL.Size = new System.Drawing.Size(120, 20);
			this.UnitsLBL.Text = "Units";
			this.UnitsLBL.Visible = false;
			// 
			// UnitsCB
			// 
			this.UnitsCB.DropDownStyle = ComboBoxStyle.DropDownList;
			this.UnitsCB.Location = new System.Drawing.Point(137, 78);
			this.UnitsCB.Name = "UnitsCB";
			this.UnitsCB.Size = new System.Drawing.Size(80, 22);
			this.UnitsCB.TabIndex = 1;
			this.UnitsCB.Visible = false;
			// 
			// TimeLBL
			// 
			this.TimeLBL.Location = new System.Drawing.Point(11, 115);
			this.TimeLBL.Name = "TimeLBL";
			this.TimeLBL.Size = new System.Drawing.Size(120, 20);
			this.TimeLBL.Text = "Time (Seconds)";
			this.TimeLBL.Visible = false;
			// 
			// TimeTF
			// 
			this.TimeTF.Location = new System.Drawing.Point(137, 113);
			this.TimeTF.Name = "TimeTF";
			this.TimeTF.Size = new System.Drawing.Size(80, 21);
			this.TimeTF.TabIndex = 2;
			this.TimeTF.Visible = false;
			// 
			// HelpBut
			// 
			this.HelpBut.Location = new System.Drawing.Point(84, 160);
			this.HelpBut.Name = "HelpBut";
			this.HelpBut.Size = new System.Drawing.Size(72, 22);
			this.HelpBut.TabIndex = 3;
			this.HelpBut.Text = "Help";
			this.HelpBut.Click += new System.EventHandler(this.HelpBut_Click);
			// 
			// OkBut
			// 
			this.OkBut.Location = new System.Drawing.Point(11, 236);
			this.OkBut.Name = "OkBut";
			this.OkBut.Size = new System.Drawing.Size(72, 22);
			this.OkBut.TabIndex = 4;
			this.OkBut.Text = "OK";
			this.OkBut.Click += new System.EventHandler(this.OkBut_Click);
			// 
			// CancelBut
			// 
			this.CancelBut.Location = new System.Drawing.Point(157, 236);
			this.CancelBut.Name = "CancelBut";
			this.CancelBut.Size = new System.Drawing.Size(72, 22);
			this.CancelBut.TabIndex = 5;
			this.CancelBut.Text = "Cancel";
			this.CancelBut.Click += new System.EventHandler(this.CancelBut_Click);
			// 
			// FitTstGet1DataPoint
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.CancelBut);
			this.Controls.Add(this.OkBut);
			this.Controls.Add(this.HelpBut);
			this.Controls.Add(this.TimeTF);
			this.Controls.Add(this.TimeLBL);
			this.Controls.Add(this.UnitsCB);
			this.Controls.Add(this.UnitsLBL);
			this.Controls.Add(this.DataTF);
			this.Controls.Add(this.PromptLBL);
			this.Controls.Add(this.TestNameLBL);
			this.Menu = this.mainMenu1;
			this.Name = "FitTstGet1DataPoint";
			this.Text = "Fitness Test";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// test is the name shown, dataPrompt labels the value field and helpFile names the
		/// procedure page in the data folder.
		/// </summary>
		public FitTstGet1DataPoint(string test, string dataPrompt, string helpFile)
		{
			InitializeComponent();
			//activate keyboard
			this.inputPanel1.Enabled = true;
			data_prompt = dataPrompt;
			help_file = helpFile;
			TestNameLBL.Text = test;
			PromptLBL.Text = dataPrompt;
		}

		// Shows the units choice with the two units given, the first one selected.
		private void showUnits(string unit1, string unit2)
		{
			UnitsCB.Items.Clear();
			UnitsCB.Items.Add(unit1);
			UnitsCB.Items.Add(unit2);
			UnitsCB.SelectedIndex = 0;
			UnitsLBL.Visible = true;
			UnitsCB.Visible = true;
			show_units = true;
		}

		public void enableCMInches()
		{
			showUnits("CMs", "Inches");
		}

		public void enableDistanceUnitsPrompt()
		{
			showUnits("Yards", "Meters");
		}

		public void enableWeightUnitsPrompt()
		{
			showUnits("LBs", "KG");
		}

		public void enableTimePrompt()
		{
			TimeLBL.Visible = true;
			TimeTF.Visible = true;
			show_time = true;
		}

		public void disableGenericPrompts()
		{
			PromptLBL.Visible = false;
			DataTF.Visible = false;
			show_generic = false;
		}

		// Says what is wrong with a field and returns false when it holds no number.
		private bool checkField(TextBox tf, string name)
		{
			if (tf.Text == null || tf.Text.Length <= 0) {
				MessageBox.Show("You must enter a value for " + name + ".", "Invalid Input.");
				return false;
			}
			FitTestCls ftc = new FitTestCls();
			if (!ftc.isNumeric(tf.Text)) {
				MessageBox.Show("numeric value for " + name + " required.", "Invalid Input.");
				return false;
			}
			return true;
		}

		private void OkBut_Click(object sender, EventArgs e)
		{
			string value = "N/A";
			string units = "N/A";
			string secs = "-1";

			if (show_generic) {
				if (!checkField(DataTF, data_prompt)) {
					return;
				}
				value = DataTF.Text;
			}
			if (show_time) {
				if (!checkField(TimeTF, "time")) {
					return;
				}
				secs = TimeTF.Text;
			}
			if (show_units) {
				units = (string)UnitsCB.SelectedItem;
			}
			Data = value + "|" + units + "|" + secs + "|";
			data_is_valid = true;
			this.DialogResult = DialogResult.OK;
		}

		private void CancelBut_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private void HelpBut_Click(object sender, EventArgs e)
		{
			ppcDb pdb = new ppcDb();
			Help.ShowHelp(this, pdb.getDbDir(help_file));
		}
	}
}
