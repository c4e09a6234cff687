/*
 * Estimates a one-repetition maximum with the Brzycki formula from a typed weight and rep count.
 * CalcBut_Click checks the weight with FitTestCls.isNumeric before it parses it. The reps must be
 * a whole number in the range the formula allows. The result goes to MaxLBL, and CloseBut ends the
 * dialog with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace renravex
{
	/// <summary>
	/// Estimates the heaviest weight that can be lifted once from a weight lifted for a number of
	/// reps.
	/// </summary>
	public class OneRepMax : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private MainMenu mainMenu1;
		private Label label1;
		private TextBox WeightTF;
		private Label label2;
		private TextBox RepsTF;
		private Button CalcBut;
		private Button CloseBut;
		private Label MaxLBL;

		public OneRepMax()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void CalcBut_Click(object sender, System.EventArgs e)
		{
			FitTestCls ftc = new FitTestCls();
			if (!ftc.isNumeric(this.WeightTF.Text)) {
				MessageBox.Show("Weight must be numeric.", "Invalid input.");
				return;
			}
			// The weight has no range check, so zero gives an estimate of 0.
			double weight = double.Parse(this.WeightTF.Text);
			int reps;
			// The formula holds for 1 to 36 reps; at 37 its divisor is 0.
			if (!int.TryParse(this.RepsTF.Text, out reps) || reps < 1 || reps > 36) {
				MessageBox.Show("Reps must be a whole number from 1 to 36.", "Invalid input.");
				return;
			}
			// Brzycki formula: 1RM = weight * 36 / (37 - reps). Example: 100 for 10 reps gives
			// 100 * 36 / 27 = 133.3.
			double max = weight * 36 / (37 - reps);
			// With the "0.#" format a zero decimal is dropped and at most one decimal is kept: 120
			// shows as "120" and 133.33 as "133.3".
			this.MaxLBL.Text = "1 Rep Max: " + max.ToString("0.#");
		}

		private void CloseBut_Click(object sender, System.EventArgs e)
		{
			// A Cancel result returns control to a ShowDialog caller.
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
			this.WeightTF = new TextBox();
			this.label2 = new Label();
			this.RepsTF = new TextBox();
			this.CalcBut = new Button();
			this.CloseBut = new Button();
			this.MaxLBL = new Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(30, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(60, 20);
			this.label1.Text = "Weight";
			// 
			// WeightTF
			// 
			this.WeightTF.Location = new System.Drawing.Point(100, 20);
			this.WeightTF.Name = "WeightTF";
			this.WeightTF.Size = new System.Drawing.Size(80, 21);
			this.WeightTF.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(30, 54);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(60, 20);
			this.label2.Text = "Reps";
			// 
			// RepsTF
			// 
			this.RepsTF.Location = new System.Drawing.Point(100, 52);
			this.RepsTF.Name = "RepsTF";
			this.RepsTF.Size = new System.Drawing.Size(80, 21);
			this.RepsTF.TabIndex = 1;
			// 
			// CalcBut
			// 
			this.CalcBut.Location = new System.Drawing.Point(38, 92);
			this.CalcBut.Name = "CalcBut";
			this.CalcBut.Size = new System.Drawing.Size(72, 22);
			this.CalcBut.TabIndex = 2;
			this.CalcBut.Text = "Calc";
			this.CalcBut.Click += new System.EventHandler(this.CalcBut_Click);
			// 
			// CloseBut
			// 
			this.CloseBut.Location = new System.Drawing.Point(130, 92);
			this.CloseBut.Name = "CloseBut";
			this.CloseBut.Size = new System.Drawing.Size(72, 22);
			this.CloseBut.TabIndex = 3;
			this.CloseBut.Text = "Close";
			this.CloseBut.Click += new System.EventHandler(this.CloseBut_Click);
			// 
			// MaxLBL
			// 
			this.MaxLBL.Location = new System.Drawing.Point(30, 132);
			this.MaxLBL.Name = "MaxLBL";
			this.MaxLBL.Size = new System.Drawing.Size(180, 20);
			// 
			// OneRepMax
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.MaxLBL);
			this.Controls.Add(this.CloseBut);
			this.Controls.Add(this.CalcBut);
			this.Controls.Add(this.RepsTF);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.WeightTF);
			this.Controls.Add(this.label1);
			this.Menu = this.mainMenu1;
			this.Name = "OneRepMax";
			this.Text = "1 Rep Max";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
