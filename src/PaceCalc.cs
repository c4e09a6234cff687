/*
 * Turns a distance and an h:mm:ss time into a pace per mile or per km and a projected marathon
 * time at that pace. CalcBut_Click reads the hour, minute and second values straight from the list
 * indexes, which depends on how the constructor fills those lists. The marathon length comes from
 * metricCalc in miles and is converted to kilometres when KM is chosen. formatTime rounds to whole
 * seconds and renders both results.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace renravex
{
	/// <summary>
	/// Gives the pace, time per mile or per km, of a distance run in a given time, and the time a
	/// marathon takes at that pace.
	/// </summary>
	public class PaceCalc : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private MainMenu mainMenu1;
		private Label label1;
		private TextBox DistTF;
		private ComboBox UnitCB;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;
		private ComboBox HoursCB;
		private ComboBox MinsCB;
		private ComboBox SecsCB;
		private Button CalcBut;
		private Button CloseBut;
		private Label PaceLBL;
		private Label MarathonLBL;

		public PaceCalc()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Each time list holds its values from 0 up, so an item's index is its value.
			int i;
			for (i = 0; i < 24; i++) {
				this.HoursCB.Items.Add(i.ToString());
			}
			for (i = 0; i < 60; i++) {
				this.MinsCB.Items.Add(i.ToString("00"));
				this.SecsCB.Items.Add(i.ToString("00"));
			}
			this.UnitCB.SelectedIndex = 0;
			this.HoursCB.SelectedIndex = 0;
			this.MinsCB.SelectedIndex = 0;
			this.SecsCB.SelectedIndex = 0;
		}

		/// <summary>
		/// Seconds as m:ss, or as h:mm:ss when hours is true.
		/// </summary>
		private static string formatTime(double seconds, bool hours)
		{
			// Rounding happens before the split, so 299.6 s becomes 300 and shows as 5:00 rather
			// than 4:59.
			int secs = (int)Math.Round(seconds);
			if (!hours) {
				return (secs / 60) + ":" + (secs % 60).ToString("00");
			}
			// Example: 12660 s gives 12660 / 3600 = 3, 12660 / 60 % 60 = 31 and 0 seconds, so the
			// result is "3:31:00".
			return (secs / 3600) + ":" + (secs / 60 % 60).ToString("00") + ":" + (secs % 60).ToString("00");
		}

		private void CalcBut_Click(object sender, System.EventArgs e)
		{
			FitTestCls ftc = new FitTestCls();
			if (!ftc.isNumeric(this.DistTF.Text)) {
				MessageBox.Show("Distance must be numeric.", "Invalid input.");
				return;
			}
			double dist = double.Parse(this.DistTF.Text);
			// Rejecting zero keeps the division secs / dist below finite, and a negative distance
			// can't give a negative pace.
			if (dist <= 0) {
				MessageBox.Show("Distance must be greater than 0.", "Invalid input.");
				return;
			}
			// A time of 0:00:00 is accepted and gives a pace of 0:00 and a marathon time of
			// 0:00:00.
			int secs = this.HoursCB.SelectedIndex * 3600 + this.MinsCB.SelectedIndex * 60 + this.SecsCB.SelectedIndex;
			// Pace is in the unit the distance was given in; the marathon distance is taken in the
			// same unit. Example: 10 KM in 0:50:00 is 300 s per km, and a marathon of about
			// 42.2 km takes about 3:31:00.
			double pace = secs / dist;
			metricCalc mc = new metricCalc();
			double marathon = mc.getMarathonMiles();
			string unit = "mile";
			// The test compares the item text, so renaming the "KM" item in InitializeComponent
			// would make every calculation fall back to miles.
			if ((string)this.UnitCB.SelectedItem == "KM") {
				// MilesToMeters followed by / 1000 gives kilometres, which matches a pace that is
				// already per km because it was divided by the typed distance.
				marathon = mc.MilesToMeters(marathon) / 1000;
				unit = "km";
			}
			this.PaceLBL.Text = "Pace: " + formatTime(pace, false) + " per " + unit;
			// The marathon time is the pace in seconds per unit times the marathon length in that
			// same unit.
			this.MarathonLBL.Text = "Marathon: " + formatTime(pace * marathon, true);
		}

		private void CloseBut_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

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
			this.DistTF = new TextBox();
			this.UnitCB = new ComboBox();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.label5 = new Label();
			this.HoursCB = new ComboBox();
			this.MinsCB = new ComboBox();
			this.SecsCB = new ComboBox();
			this.CalcBut = new Button();
			this.CloseBut = new Button();
			this.PaceLBL = new Label();
			this.MarathonLBL = new Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(66, 20);
			this.label1.Text = "Distance";
			// 
			// DistTF
			// 
			this.DistTF.Location = new System.Drawing.Point(80, 20);
			this.DistTF.Name = "DistTF";
			this.DistTF.Size = new System.Drawing.Size(70, 21);
			this.DistTF.TabIndex = 0;
			// 
			// UnitCB
			// 
			this.UnitCB.DropDownStyle = ComboBoxStyle.DropDownList;
			this.UnitCB.Items.Add("Miles");
			this.UnitCB.Items.Add("KM");
			this.UnitCB.Location = new System.Drawing.Point(158, 20);
			this.UnitCB.Name = "UnitCB";
			this.UnitCB.Size = new System.Drawing.Size(70, 22);
			this.UnitCB.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(80, 52);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(45, 20);
			this.label2.Text = "Hours";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(131, 52);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(45, 20);
			this.label3.Text = "Min";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(182, 52);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(45, 20);
			this.label4.Text = "Sec";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 74);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(66, 20);
			this.label5.Text = "Time";
			// 
			// HoursCB
			// 
			this.HoursCB.DropDownStyle = ComboBoxStyle.DropDownList;
			this.HoursCB.Location = new System.Drawing.Point(80, 72);
			this.HoursCB.Name = "HoursCB";
			this.HoursCB.Size = new System.Drawing.Size(45, 22);
			this.HoursCB.TabIndex = 2;
			// 
			// MinsCB
			// 
			this.MinsCB.DropDownStyle = ComboBoxStyle.DropDownList;
			this.MinsCB.Location = new System.Drawing.Point(131, 72);
			this.MinsCB.Name = "MinsCB";
			this.MinsCB.Size = new System.Drawing.Size(45, 22);
			this.MinsCB.TabIndex = 3;
			// 
			// SecsCB
			// 
			this.SecsCB.DropDownStyle = ComboBoxStyle.DropDownList;
			this.SecsCB.Location = new System.Drawing.Point(182, 72);
			this.SecsCB.Name = "SecsCB";
			this.SecsCB.Size = new System.Drawing.Size(45, 22);
			this.SecsCB.TabIndex = 4;
			// 
			// CalcBut
			// 
			this.CalcBut.Location = new System.Drawing.Point(38, 110);
			this.CalcBut.Name = "CalcBut";
			this.CalcBut.Size = new System.Drawing.Size(72, 22);
			this.CalcBut.TabIndex = 5;
			this.CalcBut.Text = "Calc";
			this.CalcBut.Click += new System.EventHandler(this.CalcBut_Click);
			// 
			// CloseBut
			// 
			this.CloseBut.Location = new System.Drawing.Point(130, 110);
			this.CloseBut.Name = "CloseBut";
			this.CloseBut.Size = new System.Drawing.Size(72, 22);
			this.CloseBut.TabIndex = 6;
			this.CloseBut.Text = "Close";
			this.CloseBut.Click += new System.EventHandler(this.CloseBut_Click);
			// 
			// PaceLBL
			// 
			this.PaceLBL.Location = new System.Drawing.Point(8, 150);
			this.PaceLBL.Name = "PaceLBL";
			this.PaceLBL.Size = new System.Drawing.Size(220, 20);
			// 
			// MarathonLBL
			// 
			this.MarathonLBL.Location = new System.Drawing.Point(8, 176);
			this.MarathonLBL.Name = "MarathonLBL";
			this.MarathonLBL.Size = new System.Drawing.Size(220, 20);
			// 
			// PaceCalc
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.MarathonLBL);
			this.Controls.Add(this.PaceLBL);
			this.Controls.Add(this.CloseBut);
			this.Controls.Add(this.CalcBut);
			this.Controls.Add(this.SecsCB);
			this.Controls.Add(this.MinsCB);
			this.Controls.Add(this.HoursCB);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.UnitCB);
			this.Controls.Add(this.DistTF);
			this.Controls.Add(this.label1);
			this.Menu = this.mainMenu1;
			this.Name = "PaceCalc";
			this.Text = "Pace Calc";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
