using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace renravex
{
	/// <summary>
	/// Shows the program's title and version, both read from the assembly.
	/// </summary>
	public class about : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private MainMenu mainMenu1;
		private Label TitleLBL;
		private Label VersionLBL;
		private Button OKBut;

		public about()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The project file sets the title and version; the build writes them into the assembly.
			Assembly a = typeof(about).Assembly;
			AssemblyTitleAttribute title = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(a, typeof(AssemblyTitleAttribute));
			this.TitleLBL.Text = title.Title;
			this.VersionLBL.Text = "Version " + a.GetName().Version.ToString(3);
		}

		private void OKBut_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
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
			this.TitleLBL = new Label();
			this.VersionLBL = new Label();
			this.OKBut = new Button();
			this.SuspendLayout();
			// 
			// TitleLBL
			// 
			this.TitleLBL.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.TitleLBL.Location = new System.Drawing.Point(10, 50);
			this.TitleLBL.Name = "TitleLBL";
			this.TitleLBL.Size = new System.Drawing.Size(220, 24);
			this.TitleLBL.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// VersionLBL
			// 
			this.VersionLBL.Location = new System.Drawing.Point(10, 84);
			this.VersionLBL.Name = "VersionLBL";
			this.VersionLBL.Size = new System.Drawing.Size(220, 20);
			this.VersionLBL.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// OKBut
			// 
			this.OKBut.Location = new System.Drawing.Point(84, 130);
			this.OKBut.Name = "OKBut";
			this.OKBut.Size = new System.Drawing.Size(72, 22);
			this.OKBut.TabIndex = 0;
			this.OKBut.Text = "OK";
			this.OKBut.Click += new System.EventHandler(this.OKBut_Click);
			// 
			// about
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.OKBut);
			this.Controls.Add(this.VersionLBL);
			this.Controls.Add(this.TitleLBL);
			this.Menu = this.mainMenu1;
			this.Name = "about";
			this.Text = "About";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
