/*
 * Lets the user enter gender, height and birth year, then replaces the stored vital-info record
 * with one comma-separated line. The two radio buttons choose feet and inches or meters and
 * centimeters; each reloads both height combo boxes and sets is_metric, which SaveBut_Click reads
 * to turn the selection into centimeters. Saving checks that the birth year is numeric and inside
 * a window running from a hundred to ten years back, deletes the old file through ppcDb and writes
 * the new line.
 */
namespace renravex
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Summary description for myVitalInfo.
    /// </summary>
    public class myVitalInfo : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set only by init_metric and init_american, so it matches the unit set currently loaded
        /// in the combo boxes.
        /// </summary>
        private bool is_metric; // else american
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton MetricRB;
        private System.Windows.Forms.RadioButton AmericanRB;
        private System.Windows.Forms.Button SaveBut;
        private System.Windows.Forms.TextBox BirthYrTF;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox SmallUnitCB;
        private System.Windows.Forms.ComboBox BigUnitCB;
        private System.Windows.Forms.Label SmallUnitsLBL;
        private System.Windows.Forms.Label BigUnitsLBL;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox SexCB;
        private System.Windows.Forms.Label label1;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;

        /// <summary>
        /// InitializeComponent must run first because the lines after it use the controls it
        /// creates. AmericanRB is checked there before its handler is attached, so no event fires
        /// and init_american has to be called here to fill the empty height combo boxes.
        /// </summary>
        public myVitalInfo()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            //activate keyboard
            this.inputPanel1.Enabled = true;
            //set sex to first selection. "Male"
            this.SexCB.SelectedIndex = 0;
            this.init_american();
        }

        /// <summary>
        /// CheckedChanged is raised when a button becomes unchecked as well as checked, and neither
        /// handler looks at Checked, so each reloads its units on either change.
        /// </summary>
        private void AmericanRB_CheckedChanged(object sender, System.EventArgs e) {
            this.init_american();
        }

        private void MetricRB_CheckedChanged(object sender, System.EventArgs e) {
            this.init_metric();
        }

        private void init_metric()
        {
            // Items are cleared first so switching units repeatedly does not append a second list;
            // the selections are then reset, discarding the previous height.
            this.BigUnitCB.Items.Clear();
            this.SmallUnitCB.Items.Clear();
            this.is_metric = true;
            this.SmallUnitsLBL.Text = "  CM";
            this.BigUnitsLBL.Text = "Meters";
            //load 
            int i = 0;
            for( ; i < 9 ; i++){
                this.BigUnitCB.Items.Add(i.ToString());
            }
            //load small units 0 - 99
            for(i =0; i< 100; i++){
                this.SmallUnitCB.Items.Add(i.ToString());
            }
            //set to default value
            this.BigUnitCB.SelectedIndex = 0;
            this.SmallUnitCB.SelectedIndex = 0;

        }

        private void init_american()
        {
            this.BigUnitCB.Items.Clear();
            this.SmallUnitCB.Items.Clear();
            is_metric = false;
            this.SmallUnitsLBL.Text = "Inches";
            this.BigUnitsLBL.Text = "Feet";
            //load feet
            int i = 3;
            // Feet run from 3 to 8, so index 2 selected below is 5 feet; inches run 0 to 11.
            for( ; i < 9 ; i++){
                this.BigUnitCB.Items.Add(i.ToString());
            }
            //load inches
            for(i =0; i< 12; i++){
                this.SmallUnitCB.Items.Add(i.ToString());
            }
            //set to default value
            this.BigUnitCB.SelectedIndex = 2;
            this.SmallUnitCB.SelectedIndex = 0;

        }

        private void SaveBut_Click(object sender, System.EventArgs e)
        {
            string sex;
            string bigunit,smallunit;
            double htval = 0;//value to save as height. in terms of CM
            int bigunit_val, smallunit_val,feet_val,inches_val;
            sex = (string)SexCB.SelectedItem;
            bigunit = (string)BigUnitCB.SelectedItem;
            smallunit = (string)SmallUnitCB.SelectedItem;
            
            // The selected items are the number strings added by the init methods, so parsing them
            // gives whole meters or feet and whole centimeters or inches.
            bigunit_val = int.Parse(bigunit);
            smallunit_val = int.Parse(smallunit);

            if(this.is_metric){
                // Metric example: 1 meter and 75 centimeters gives 1*100+75 = 175 cm.
                htval = bigunit_val*100 + smallunit_val;
            }else{
                // Feet and inches are reduced to total inches, then scaled by 2.54 cm per inch: 5
                // feet 10 inches gives 60+10 = 70 inches and 177.8 cm.
                feet_val = bigunit_val*12;
                inches_val = feet_val + smallunit_val;
                htval = inches_val*2.54;
            }
            string byr = this.BirthYrTF.Text;
            if(byr == null || byr.Length <= 0){
                MessageBox.Show("You must enter a value for Birth year","Invalid input.");
                return;
            }
            DateTime dt = DateTime.Today;
            int byr_val = 0;
            try{
                byr_val = int.Parse(byr);
            }catch(FormatException){
                MessageBox.Show("Birth year must be numeric","Invalid input.");
                return;
            }catch(OverflowException){
                // byr_val stays 0, which the range check below refuses.
            }

            //VALIDATE BYR. Current range 100 years  >=10  <= current year
            int min_byr = dt.Date.Year - 100;
            int max_byr = dt.Date.Year - 10;
            // Both ends are inclusive, so in year Y birth years Y-100 and Y-10 pass while Y-101
            // and Y-9 are refused.
            if(! (byr_val >= min_byr && byr_val <= max_byr) ){
                MessageBox.Show("Birth year must be in range " + min_byr +" - "+max_byr,"Invalid input.");
                return;
            }
            ppcDb pdb = new ppcDb();
            string tdate = pdb.getFormatedDate(DateTime.Today);
            // Record layout is sex, height in cm, birth year as typed, save date, then a trailing
            // comma. Height goes in unrounded with a point in any culture, for example 177.8.
            string in_line = sex+","+htval.ToString(System.Globalization.CultureInfo.InvariantCulture)+","+byr+","+tdate+",";

            //delete file and save new
            pdb.DeleteFile(pdb.VITALINFOFILENAME);
            // The previous file is removed before savedata writes, and savedata returning -1 is
            // the only failure checked here.
            if(pdb.savedata(pdb.VITALINFOFILENAME,in_line) == -1){
                MessageBox.Show("An error occurred while saving your data","Save Error");
                return;
            }
            MessageBox.Show("Your information has been saved.","Data Saved.");
            // Setting DialogResult closes the form when it was shown with ShowDialog; the caller
            // receives Cancel even after a successful save.
            this.DialogResult = DialogResult.Cancel;
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // components is never assigned in InitializeComponent, so it stays null and this
                // branch is skipped.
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
            this.MetricRB = new System.Windows.Forms.RadioButton();
            this.AmericanRB = new System.Windows.Forms.RadioButton();
            this.SaveBut = new System.Windows.Forms.Button();
            this.BirthYrTF = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.SmallUnitCB = new System.Windows.Forms.ComboBox();
            this.BigUnitCB = new System.Windows.Forms.ComboBox();
            this.SmallUnitsLBL = new System.Windows.Forms.Label();
            this.BigUnitsLBL = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SexCB = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
            this.SuspendLayout();
            // 
            // MetricRB
            // 
            this.MetricRB.Location = new System.Drawing.Point(166, 133);
            this.MetricRB.Name = "MetricRB";
            this.MetricRB.Size = new System.Drawing.Size(57, 20);
            this.MetricRB.TabIndex = 12;
            this.MetricRB.Text = "Metric";
            this.MetricRB.CheckedChanged += new System.EventHandler(this.MetricRB_CheckedChanged);
            // 
            // AmericanRB
            // 
            this.AmericanRB.Checked = true;
            this.AmericanRB.Location = new System.Drawing.Point(166, 109);
            this.AmericanRB.Name = "AmericanRB";
            this.AmericanRB.Size = new System.Drawing.Size(65, 20);
            this.AmericanRB.TabIndex = 13;
            this.AmericanRB.Text = "Feet/In";
            this.AmericanRB.CheckedChanged += new System.EventHandler(this.AmericanRB_CheckedChanged);
            // 
            // SaveBut
            // 
            this.SaveBut.Location = new System.Drawing.Point(78, 165);
            this.SaveBut.Name = "SaveBut";
            this.SaveBut.Size = new System.Drawing.Size(73, 20);
            this.SaveBut.TabIndex = 14;
            this.SaveBut.Text = "Save";
            this.SaveBut.Click += new System.EventHandler(this.SaveBut_Click);
            // 
            // BirthYrTF
            // 
            this.BirthYrTF.Location = new System.Drawing.Point(118, 53);
            this.BirthYrTF.Name = "BirthYrTF";
            this.BirthYrTF.Size = new System.Drawing.Size(101, 21);
            this.BirthYrTF.TabIndex = 15;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(142, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(73, 20);
            this.label3.Text = "Birth Year";
            // 
            // SmallUnitCB
            // 
            this.SmallUnitCB.Location = new System.Drawing.Point(102, 125);
            this.SmallUnitCB.Name = "SmallUnitCB";
            this.SmallUnitCB.Size = new System.Drawing.Size(49, 22);
            this.SmallUnitCB.TabIndex = 17;
            // 
            // BigUnitCB
            // 
            this.BigUnitCB.Location = new System.Drawing.Point(30, 125);
            this.BigUnitCB.Name = "BigUnitCB";
            this.BigUnitCB.Size = new System.Drawing.Size(49, 22);
            this.BigUnitCB.TabIndex = 18;
            // 
            // SmallUnitsLBL
            // 
            this.SmallUnitsLBL.Location = new System.Drawing.Point(102, 109);
            this.SmallUnitsLBL.Name = "SmallUnitsLBL";
            this.SmallUnitsLBL.Size = new System.Drawing.Size(49, 20);
            this.SmallUnitsLBL.Text = "Inches";
            // 
            // BigUnitsLBL
            // 
            this.BigUnitsLBL.Location = new System.Drawing.Point(38, 109);
            this.BigUnitsLBL.Name = "BigUnitsLBL";
            this.BigUnitsLBL.Size = new System.Drawing.Size(33, 20);
            this.BigUnitsLBL.Text = "Feet";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(62, 93);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 20);
            this.label2.Text = "---Height---";
            // 
            // SexCB
            // 
            this.SexCB.Items.Add("Male");
            this.SexCB.Items.Add("Female");
            this.SexCB.Location = new System.Drawing.Point(14, 53);
            this.SexCB.Name = "SexCB";
            this.SexCB.Size = new System.Drawing.Size(73, 22);
            this.SexCB.TabIndex = 22;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(22, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 20);
            this.label1.Text = "Gender";
            // 
            // myVitalInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.MetricRB);
            this.Controls.Add(this.AmericanRB);
            this.Controls.Add(this.SaveBut);
            this.Controls.Add(this.BirthYrTF);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.SmallUnitCB);
            this.Controls.Add(this.BigUnitCB);
            this.Controls.Add(this.SmallUnitsLBL);
            this.Controls.Add(this.BigUnitsLBL);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.SexCB);
            this.Controls.Add(this.label1);
            this.Name = "myVitalInfo";
            this.Text = "Vital Info";
            this.ResumeLayout(false);

        }
        #endregion


    }
}
