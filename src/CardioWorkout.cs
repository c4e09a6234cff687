/*
 * Records one cardio session as a single comma-separated line that ppcDb appends to today's cardio
 * file. The constructor fills the hour, minute and second lists before it selects index 0 in each,
 * because setting SelectedIndex on an empty ComboBox throws. SaveBut_Click checks the distance,
 * builds the duration from the selected strings and reports success only when savedata returns 0.
 * CloseBut_Click only sets a Cancel result, which ends ShowDialog for the caller.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace renravex
{
	/// <summary>
	/// Modal form that records one cardio workout (type, distance, units and duration) for the
	/// given user in today's cardio file.
	/// </summary>
	public class CardioWorkout : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private MainMenu mainMenu1;
		private Label label1;
		private ComboBox TypeCB;
		private Label label2;
		private TextBox DistanceTF;
		private ComboBox UnitsCB;
		private Label label3;
		private ComboBox HoursCB;
		private ComboBox MinutesCB;
		private ComboBox SecondsCB;
		private Label label4;
		private Label label5;
		private Label label6;
		private Button SaveBut;
		private Button CloseBut;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
		/// <summary>
		/// Written as the first field of every saved line; null or empty is replaced when saving.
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
			this.label1 = new Label();
			this.TypeCB = new ComboBox();
			this.label2 = new Label();
			this.DistanceTF = new TextBox();
			this.UnitsCB = new ComboBox();
			this.label3 = new Label();
			this.HoursCB = new ComboBox();
			this.MinutesCB = new ComboBox();
			this.SecondsCB = new ComboBox();
			this.label4 = new Label();
			this.label5 = new Label();
			this.label6 = new Label();
			this.SaveBut = new Button();
			this.CloseBut = new Button();
			this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(11, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(60, 20);
			this.label1.Text = "Workout";
			// 
			// TypeCB
			// 
			this.TypeCB.DropDownStyle = ComboBoxStyle.DropDownList;
			this.TypeCB.Items.Add("Run");
			this.TypeCB.Items.Add("Walk");
			this.TypeCB.Items.Add("Bike");
			this.TypeCB.Items.Add("Swim");
			this.TypeCB.Items.Add("Row");
			this.TypeCB.Items.Add("Elliptical");
			this.TypeCB.Location = new System.Drawing.Point(77, 20);
			this.TypeCB.Name = "TypeCB";
			this.TypeCB.Size = new System.Drawing.Size(100, 22);
			this.TypeCB.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(11, 62);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(60, 20);
			this.label2.Text = "Distance";
			// 
			// DistanceTF
			// 
			this.DistanceTF.Location = new System.Drawing.Point(77, 60);
			this.DistanceTF.Name = "DistanceTF";
			this.DistanceTF.Size = new System.Drawing.Size(60, 21);
			this.DistanceTF.TabIndex = 1;
			// 
			// UnitsCB
			// 
			this.UnitsCB.DropDownStyle = ComboBoxStyle.DropDownList;
			this.UnitsCB.Items.Add("Miles");
			this.UnitsCB.Items.Add("KM");
			this.UnitsCB.Items.Add("Yards");
			this.UnitsCB.Items.Add("Meters");
			this.UnitsCB.Location = new System.Drawing.Point(145, 60);
			this.UnitsCB.Name = "UnitsCB";
			this.UnitsCB.Size = new System.Drawing.Size(70, 22);
			this.UnitsCB.TabIndex = 2;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(11, 102);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 20);
			this.label3.Text = "Duration";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(11, 126);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(50, 20);
			this.label4.Text = "Hours";
			// 
			// HoursCB
			// 
			this.HoursCB.DropDownStyle = ComboBoxStyle.DropDownList;
			this.HoursCB.Location = new System.Drawing.Point(11, 148);
			this.HoursCB.Name = "HoursCB";
			this.HoursCB.Size = new System.Drawing.Size(50, 22);
			this.HoursCB.TabIndex = 3;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(85, 126);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(60, 20);
			this.label5.Text = "Minutes";
			// 
			// MinutesCB
			// 
			this.MinutesCB.DropDownStyle = ComboBoxStyle.DropDownList;
			this.MinutesCB.Location = new System.Drawing.Point(85, 148);
			this.MinutesCB.Name = "MinutesCB";
			this.MinutesCB.Size = new System.Drawing.Size(50, 22);
			this.MinutesCB.TabIndex = 4;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(159, 126);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(60, 20);
			this.label6.Text = "Seconds";
			// 
			// SecondsCB
			// 
			this.SecondsCB.DropDownStyle = ComboBoxStyle.DropDownList;
			this.SecondsCB.Location = new System.Drawing.Point(159, 148);
			this.SecondsCB.Name = "SecondsCB";
			this.SecondsCB.Size = new System.Drawing.Size(50, 22);
			this.SecondsCB.TabIndex = 5;
			// 
			// SaveBut
			// 
			this.SaveBut.Location = new System.Drawing.Point(11, 236);
			this.SaveBut.Name = "SaveBut";
			this.SaveBut.Size = new System.Drawing.Size(72, 22);
			this.SaveBut.TabIndex = 6;
			this.SaveBut.Text = "Save";
			this.SaveBut.Click += new System.EventHandler(this.SaveBut_Click);
			// 
			// CloseBut
			// 
			this.CloseBut.Location = new System.Drawing.Point(115, 236);
			this.CloseBut.Name = "CloseBut";
			this.CloseBut.Size = new System.Drawing.Size(72, 22);
			this.CloseBut.TabIndex = 7;
			this.CloseBut.Text = "Close";
			this.CloseBut.Click += new System.EventHandler(this.CloseBut_Click);
			// 
			// CardioWorkout
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.CloseBut);
			this.Controls.Add(this.SaveBut);
			this.Controls.Add(this.SecondsCB);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.MinutesCB);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.HoursCB);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.UnitsCB);
			this.Controls.Add(this.DistanceTF);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.TypeCB);
			this.Controls.Add(this.label1);
			this.Menu = this.mainMenu1;
			this.Name = "CardioWorkout";
			this.Text = "Cardio Workout";
			this.ResumeLayout(false);
		}
		#endregion

		public CardioWorkout(string ucur_user)
		{
			InitializeComponent();
			//activate keyboard
			this.inputPanel1.Enabled = true;
			cur_user = ucur_user;
			// Hours 0 to 23, minutes and seconds "00" to "59", so the duration is saved as h:mm:ss.
			int i;
			for (i = 0; i < 24; i++) {
				HoursCB.Items.Add(i.ToString());
			}
			for (i = 0; i < 60; i++) {
				MinutesCB.Items.Add(i.ToString("00"));
				SecondsCB.Items.Add(i.ToString("00"));
			}
			// Starting every list at index 0 means SelectedItem holds a value when Save builds the
			// line, so the defaults are Run, Miles and 0:00:00.
			TypeCB.SelectedIndex = 0;
			UnitsCB.SelectedIndex = 0;
			HoursCB.SelectedIndex = 0;
			MinutesCB.SelectedIndex = 0;
			SecondsCB.SelectedIndex = 0;
		}

		private void CloseBut_Click(object sender, EventArgs e)
		{
			// Setting DialogResult ends ShowDialog; nothing is saved here.
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Appends "user,type,distance,units,duration,date," to today's cardio file; a null or
		/// empty user is stored as NO_USER.
		/// </summary>
		private void SaveBut_Click(object sender, EventArgs e)
		{
			string distance = DistanceTF.Text;
			// The empty check comes first so that the message names the actual problem rather than
			// reporting a non-numeric value.
			if (distance == null || distance.Length <= 0) {
				MessageBox.Show("You must enter a value for distance.", "Invalid Input.");
				return;
			}
			FitTestCls ftc = new FitTestCls();
			if (!ftc.isNumeric(distance)) {
				MessageBox.Show("numeric value for distance required.", "Invalid Input.");
				return;
			}
			string user = cur_user;
			if (user == null || user.Length <= 0) {
				aTechnique at = new aTechnique();
				user = at.NO_USER;
			}
			// Example: hours 1, minutes "05" and seconds "30" give "1:05:30"; the string casts
			// work because every item added is a string.
			string duration = (string)HoursCB.SelectedItem + ":" + (string)MinutesCB.SelectedItem + ":" +
				(string)SecondsCB.SelectedItem;
			ppcDb pdb = new ppcDb();
			// Each field, the date included, is followed by a comma, so the line ends with a
			// trailing comma.
			string line = user + "," + (string)TypeCB.SelectedItem + "," + distance + "," +
				(string)UnitsCB.SelectedItem + "," + duration + "," + pdb.getTodayDate() + ",";
			// The form stays open after either message, so several workouts can be saved before
			// Close.
			if (pdb.savedata(pdb.CARDIO_TODAY_FILENAME, line) == 0) {
				MessageBox.Show("Workout Saved.", "Workout Saved");
			}
			else {
				MessageBox.Show("An error occurred while saving your data.", "Save failed");
			}
		}
	}
}
