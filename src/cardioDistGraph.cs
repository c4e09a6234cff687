/*
 * Charts one user's cardio workouts as bars, one bar per matching record, showing either distance
 * (in miles or km) or duration in minutes. The constructor fills the period and units combo boxes,
 * and the Load and selection handlers all lead into display_data. display_data resets the shared
 * mygraph state and sets startdate, prev_dt and first_time. It then has getWorkoutHist read the
 * history file (or the demo history) and then today's file into one list, pads it with zero bars,
 * and passes the values to graph1 as one series.
 */
using Mooseworks.GI;
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace renravex {
    public class cardioDistGraph : System.Windows.Forms.Form {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage graphtabPage1;
        private System.Windows.Forms.TabPage settingstabPage2;
        private System.Windows.Forms.ComboBox durationCB;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox unitsCB;
        private System.Windows.Forms.Label unitsLbl;
        private Mooseworks.GI.Graph graph1;

        /// <summary>
        /// Disposes the designer container's components before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two tabs: the graph, and settings with period and units boxes. graph1 gets
        /// twelve line plots, but display_data only turns Plots[0] into bars and gives it the
        /// single row of values.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.graphtabPage1 = new System.Windows.Forms.TabPage();
            this.settingstabPage2 = new System.Windows.Forms.TabPage();
            this.unitsCB = new System.Windows.Forms.ComboBox();
            this.unitsLbl = new System.Windows.Forms.Label();
            this.durationCB = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.graph1 = new Mooseworks.GI.Graph();
            this.tabControl1.SuspendLayout();
            this.graphtabPage1.SuspendLayout();
            this.settingstabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.graphtabPage1);
            this.tabControl1.Controls.Add(this.settingstabPage2);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(240, 265);
            this.tabControl1.TabIndex = 0;
            // 
            // graphtabPage1
            // 
            this.graphtabPage1.Controls.Add(this.graph1);
            this.graphtabPage1.Location = new System.Drawing.Point(0, 0);
            this.graphtabPage1.Name = "graphtabPage1";
            this.graphtabPage1.Size = new System.Drawing.Size(240, 242);
            this.graphtabPage1.Text = "Graph";
            // 
            // settingstabPage2
            // 
            this.settingstabPage2.Controls.Add(this.unitsCB);
            this.settingstabPage2.Controls.Add(this.unitsLbl);
            this.settingstabPage2.Controls.Add(this.durationCB);
            this.settingstabPage2.Controls.Add(this.label1);
            this.settingstabPage2.Location = new System.Drawing.Point(0, 0);
            this.settingstabPage2.Name = "settingstabPage2";
            this.settingstabPage2.Size = new System.Drawing.Size(232, 239);
            this.settingstabPage2.Text = "Settings";
            // 
            // unitsCB
            // 
            this.unitsCB.Location = new System.Drawing.Point(52, 140);
            this.unitsCB.Name = "unitsCB";
            this.unitsCB.Size = new System.Drawing.Size(119, 22);
            this.unitsCB.TabIndex = 4;
            this.unitsCB.SelectedIndexChanged += new System.EventHandler(this.unitsCB_SelectedIndexChanged);
            // 
            // unitsLbl
            // 
            this.unitsLbl.Location = new System.Drawing.Point(93, 117);
            this.unitsLbl.Name = "unitsLbl";
            this.unitsLbl.Size = new System.Drawing.Size(44, 20);
            this.unitsLbl.Text = "Units";
            // 
            // durationCB
            // 
            this.durationCB.Location = new System.Drawing.Point(52, 55);
            this.durationCB.Name = "durationCB";
            this.durationCB.Size = new System.Drawing.Size(119, 22);
            this.durationCB.TabIndex = 1;
            this.durationCB.SelectedIndexChanged += new System.EventHandler(this.durationCB_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(52, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(130, 20);
            this.label1.Text = "Time Period To View";
            // 
            // graph1
            // 
            this.graph1.BackgroundImage = null;
            this.graph1.Border = new Mooseworks.GI.Border(System.Windows.Forms.BorderStyle.Fixed3D, System.Drawing.Color.Black, System.Drawing.Color.LightGray, ((short)(1)));
            this.graph1.Legend = new Mooseworks.GI.Legend(false, new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular), System.Drawing.Color.Black, System.Drawing.Color.Empty, Mooseworks.GI.LegendPlacement.Bottom, Mooseworks.GI.LegendSymbol.Line);
            this.graph1.Location = new System.Drawing.Point(0, 3);
            this.graph1.MajorGrid = new Mooseworks.GI.Grid(false, false, System.Drawing.Color.Gray, 1);
            this.graph1.Markers = new Mooseworks.GI.Marker[] {
                new Mooseworks.GI.Marker(System.Drawing.Color.Black, false),
                new Mooseworks.GI.Marker(System.Drawing.Color.Black, false)};
            this.graph1.MinorGrid = new Mooseworks.GI.Grid(false, false, System.Drawing.Color.Gray, 1);
            this.graph1.Name = "graph1";
            this.graph1.PlotBackgroundColor = System.Drawing.Color.Linen;
            this.graph1.PlotBackgroundImage = null;
            this.graph1.Plots = new Mooseworks.GI.Plot[] {
                new Mooseworks.GI.Plot(System.Drawing.Color.Red, true, Mooseworks.GI.PlotType.Line, "Label 1", 0, Mooseworks.GI.Symbol.Square, null, 1, 0, 10, System.Drawing.Color.Red, System.Drawing.Color.Red, false, false),
                new Mooseworks.GI.Plot(System.Drawing.Color.RoyalBlue, true, Mooseworks.GI.PlotType.Line, "Label 2", 0, Mooseworks.GI.Symbol.Square, null, 1, 0, 10, System.Drawing.Color.Red, System.Drawing.Color.Red, false, false),
                new Mooseworks.GI.Plot(System.Drawing.Color.Purple, true, Mooseworks.GI.PlotType.Line, "Label 3", 0, Mooseworks.GI.Symbol.Square, null, 1, 0, 10, System.Drawing.Color.Red, System.Drawing.Color.Red, false, false),
                new Mooseworks.GI.Plot(System.Drawing.Color.Turquoise, true, Mooseworks.GI.PlotType.Line, "Label 4", 0, Mooseworks.GI.Symbol.Square, null, 1, 0, 10, System.Drawing.Color.Red, System.Drawing.Color.Red, false, false),
                new Mooseworks.GI.Plot(System.Drawing.Color.Magenta, true, Mooseworks.GI.PlotType.Line, "Label 5", 0, Mooseworks.GI.Symbol.Square, null, 1, 0, 10, System.Drawing.Color.Red, System.Drawing.Color.Red, false, false),
                new Mooseworks.GI.Plot(System.Drawing.Color.Aqua, true, Mooseworks.GI.PlotType.Line, "Label 6", 0, Mooseworks.GI.Symbol.Square, null, 1, 0, 10, System.Drawing.Color.Red, System.Drawing.Color.Red, false, false),
                new Mooseworks.GI.Plot(System.Drawing.Color.CadetBlue, true, Mooseworks.GI.PlotType.Line, "Label 7", 0, Mooseworks.GI.Symbol.Square, null, 1, 0, 10, System.Drawing.Color.Red, System.Drawing.Color.Red, false, false),
                new Mooseworks.GI.Plot(System.Drawing.Color.LightSlateGray, true, Mooseworks.GI.PlotType.Line, "Label 8", 0, Mooseworks.GI.Symbol.Square, null, 1, 0, 10, System.Drawing.Color.Red, System.Drawing.Color.Red, false, false),
                new Mooseworks.GI.Plot(System.Drawing.Color.Orange, true, Mooseworks.GI.PlotType.Line, "Label 9", 0, Mooseworks.GI.Symbol.Square, null, 1, 0, 10, System.Drawing.Color.Red, System.Drawing.Color.Red, false, false),
                new Mooseworks.GI.Plot(System.Drawing.Color.Black, true, Mooseworks.GI.PlotType.Line, "Label 10", 0, Mooseworks.GI.Symbol.Square, null, 1, 0, 10, System.Drawing.Color.Red, System.Drawing.Color.Red, false, false),
                new Mooseworks.GI.Plot(System.Drawing.Color.DarkKhaki, true, Mooseworks.GI.PlotType.Line, "Label 11", 0, Mooseworks.GI.Symbol.Square, null, 1, 0, 10, System.Drawing.Color.Red, System.Drawing.Color.Red, false, false),
                new Mooseworks.GI.Plot(System.Drawing.Color.Green, true, Mooseworks.GI.PlotType.Line, "Label 12", 0, Mooseworks.GI.Symbol.Square, null, 1, 0, 10, System.Drawing.Color.Red, System.Drawing.Color.Red, false, false)};
            this.graph1.Size = new System.Drawing.Size(233, 236);
            this.graph1.TabIndex = 0;
            this.graph1.Title = new Mooseworks.GI.Title(true, "", new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular), System.Drawing.Color.Black);
            this.graph1.XAxis = new Mooseworks.GI.XAxis(0, 10, new System.DateTime(2006, 10, 4, 19, 35, 38, 640), new System.DateTime(2006, 10, 4, 19, 45, 38, 640), 4, 4, System.Drawing.Color.Red, System.Drawing.Color.Black, System.Drawing.Color.Black, System.Drawing.Color.Black, new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular), new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular), 1, "", "h:mm:ss", Mooseworks.GI.LabelFormat.Numeric, Mooseworks.GI.AxisType.Linear, true, false);
            this.graph1.XAxisScrollbar = new Mooseworks.GI.AxisScrollbar(Mooseworks.GI.ScrollMode.None, 0, 10);
            this.graph1.YLeftAxis = new Mooseworks.GI.YAxis(0, 10, new System.DateTime(2006, 10, 4, 19, 35, 38, 640), new System.DateTime(2006, 10, 4, 19, 45, 38, 640), 4, 4, System.Drawing.Color.Red, System.Drawing.Color.Black, System.Drawing.Color.Black, System.Drawing.Color.Black, new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular), new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular), 1, "", "h:mm:ss", Mooseworks.GI.LabelFormat.Numeric, Mooseworks.GI.AxisType.Linear, true, Mooseworks.GI.AxisPlacement.Left);
            this.graph1.YLeftAxisScrollbar = new Mooseworks.GI.AxisScrollbar(Mooseworks.GI.ScrollMode.None, 0, 10);
            this.graph1.YRightAxis = new Mooseworks.GI.YAxis(0, 10, new System.DateTime(2006, 10, 4, 19, 35, 38, 640), new System.DateTime(2006, 10, 4, 19, 45, 38, 640), 4, 4, System.Drawing.Color.Red, System.Drawing.Color.Black, System.Drawing.Color.Black, System.Drawing.Color.Black, new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular), new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular), 1, "", "h:mm:ss", Mooseworks.GI.LabelFormat.Numeric, Mooseworks.GI.AxisType.Linear, false, Mooseworks.GI.AxisPlacement.Right);
            this.graph1.YRightAxisScrollbar = new Mooseworks.GI.AxisScrollbar(Mooseworks.GI.ScrollMode.None, 0, 10);
            // 
            // cardioDistGraph
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.tabControl1);
            this.Menu = this.mainMenu1;
            this.Name = "cardioDistGraph";
            this.Text = "Cardio Distance Graph";
            this.Load += new System.EventHandler(this.cardioDistGraph_Load);
            this.tabControl1.ResumeLayout(false);
            this.graphtabPage1.ResumeLayout(false);
            this.settingstabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Holds the selected period in sel_howfarback, the period names and the label and date
        /// helpers shared by display_data and getWorkoutHist.
        /// </summary>
        graph mygraph = new graph();

        const string MILES = "Miles";
        const string KM = "KM";

        ppcDb pdb = new ppcDb();
        string cur_user;
        bool is_eval_version;

        bool show_distance;
        /// <summary>
        /// The unit currently charted, MILES or KM. getDistance converts every record into it, so
        /// it has to be set before any file is read.
        /// </summary>
        string sel_units;
        /// <summary>
        /// This is the earliest date shown. For ETERNITY, getWorkoutHist replaces it with the date
        /// of the first record in the history file, or in today's file when the history has none.
        /// </summary>
        DateTime startdate;
        /// <summary>
        /// The day of the last bar and whether a record was read yet, kept across both files of
        /// one chart.
        /// </summary>
        DateTime prev_dt;
        /// <summary>
        /// True until the first record with all six fields is parsed in the current chart.
        /// display_data sets it back to true before each chart.
        /// </summary>
        bool first_time;
        public cardioDistGraph(string ucur_user, 
                            bool uis_eval_version, 
                            bool ushow_distance)
        {
            // Runs first because the combo boxes used below are created there.
            InitializeComponent();
            cur_user = ucur_user;
            is_eval_version = uis_eval_version;
            show_distance = ushow_distance;
            if (show_distance) {
                unitsCB.Items.Add(MILES);
                unitsCB.Items.Add(KM);
                // Cleared so display_data cannot treat the first units choice as already shown.
                sel_units = null;
                // Setting SelectedIndex raises the SelectedIndexChanged handler wired in
                // InitializeComponent.
                unitsCB.SelectedIndex = 0;
                this.Text = "Cardio Distance Graph.";
            } else {
                unitsLbl.Hide();
                unitsCB.Hide();
                this.Text = "Cardio Duration Graph.";
            }
            // The period names come from mygraph, so display_data can compare sel_howfarback
            // against the same strings.
            durationCB.Items.Add(mygraph.LAST7DAYS);
            durationCB.Items.Add(mygraph.LAST30DAYS);
            durationCB.Items.Add(mygraph.LAST6MONTHS);
            durationCB.Items.Add(mygraph.LASTYEAR);
            durationCB.Items.Add(mygraph.ETERNITY);
            durationCB.SelectedIndex = 0;
        }

        /// <summary>
        /// Takes the text before the first colon as hours and the two characters after it as
        /// minutes, and returns whole minutes. For example, "1:05:30" gives 1*60+5 = 65. Text with
        /// no colon leaves dindex at the length, so Substring throws, and the caller's catch ends
        /// the read.
        /// </summary>
        double getMinutes(string duration)
        {
            if (duration == null || duration.Equals("NULL")) return 0;
            if (duration.Equals("00:00:00")) return 0;
            int len = duration.Length;
            int dindex = 0;
            int hours = 0;
            int minutes = 0;
            for (dindex = 0; dindex < len; dindex++) {
                if (duration[dindex] == ':') {
                    hours = int.Parse(duration.Substring(0,dindex));
                    break;
                }
            }
            minutes = int.Parse(duration.Substring(dindex+1, 2));
            int seconds = int.Parse(duration.Substring(dindex+4, 2));
            return (hours * 60) + minutes;

        }
        /// <summary>
        /// Converts one record's distance from its own units into sel_units by way of meters. With
        /// KM selected, "1500" in "Meters" gives 1.5. With MILES selected, "2" in KM becomes 2000
        /// m, then converted to miles. Any units not listed are taken as already in the selected
        /// unit.
        /// </summary>
        double getDistance(string distance, string units)
        {
            double dist = 0;
            if (distance == null || distance.Equals("NULL")) return 0;
            dist = double.Parse(distance);
            metricCalc mycalc = new metricCalc();
            if (sel_units.Equals(MILES)) {
                if (units.Equals(KM)) {
                    return mycalc.MetersToMiles(dist * 1000);
                } else if (units.Equals("Yards")) {
                    return mycalc.MetersToMiles(mycalc.YardsToMeters(dist));
                } else if (units.Equals("Meters")) {
                    return mycalc.MetersToMiles(dist);
                } else {
                    return dist;
                }
            } else if (units.Equals(MILES)) {
                return mycalc.MilesToMeters(dist)/1000;
            } else if (units.Equals("Yards")) {
                return mycalc.YardsToMeters(dist)/1000;
            } else if (units.Equals("Meters")) {
                return dist / 1000;
            } else {
                return dist;
            }
        }

        /// <summary>
        /// Appends one bar value per matching record in filename to al, after the bars of the file
        /// read before it. It returns without change when getDbDir gives null. Any exception ends
        /// the read, and the values added so far are kept.
        /// </summary>
        public void getWorkoutHist(ArrayList al, string filename)
        {
            string file_name = pdb.getDbDir(filename);
            if (file_name == null) return;
            System.IO.StreamReader sr = null;
            double dvalue = 0;
            
            try {
                sr = new System.IO.StreamReader(file_name);
                char[] lbuf = new char[500];

                int lcount = 0;
                int fieldcount = 0;
                aTechnique at = new aTechnique();

                string username = null;
                string duration = null;
                string distance = null;
                string units = null;
                string wdate = null;
                
                // Reads one character at a time into lbuf. Each comma ends a field, and every
                // sixth comma ends a record. A field of 500 or more characters overruns lbuf, and
                // the catch ends the read.
                while (sr.Peek() >= 0) {
                    sr.Read(lbuf, lcount,1);
                    if (lbuf[lcount] == ',') {
                        ++fieldcount;
                        lbuf[lcount] = '\0';
                        if (fieldcount == 1) {
                            int istart = 0;
                            // The line break after the previous record's sixth comma starts the
                            // next username field, so up to two leading CR or LF characters are
                            // skipped.
                            if (lbuf[0] == '\r' || lbuf[0] == '\n') istart++;
                            if (lbuf[1] == '\r' || lbuf[1] == '\n') istart++;
                            username = new string(lbuf, istart, lcount - istart);
                        } else if (fieldcount == 3) {
                            distance = new string(lbuf,0,lcount);
                        } else if (fieldcount == 4) {
                            units = new string(lbuf,0,lcount);
                        } else if (fieldcount == 5) {
                            duration = new string(lbuf,0,lcount);
                        } else if (fieldcount == 6) {
                            fieldcount = 0;
                            wdate = new string(lbuf, 0, lcount);
                            // The date is read from fixed positions, with year at 0-3, month at
                            // 5-6 and day at 8-9; only the day part is kept.
                            int wyear = int.Parse(wdate.Substring(0,4));
                            int wmonth = int.Parse(wdate.Substring(5,2));
                            int wday = int.Parse(wdate.Substring(8,2));
                            DateTime dt = new DateTime(wyear,wmonth,wday);
                            // For ETERNITY, the first record of the chart sets startdate and
                            // prev_dt, so the x-axis starts at that record's day.
                            if (mygraph.sel_howfarback.Equals(mygraph.ETERNITY)) {
                                if (first_time) {
                                    startdate = dt;
                                    prev_dt = dt;
                                }
                            }
                            if (mygraph.sel_howfarback.Equals(mygraph.ETERNITY) || 
                                dt >= startdate) {
                                // When there is no current user, records stored under at.NO_USER
                                // are shown.
                                if (username.Equals(cur_user) ||
                                    (cur_user == null && username.Equals(at.NO_USER))) 
                                {
                                    if (show_distance) {
                                        dvalue = getDistance(distance, units);
                                    } else {
                                        dvalue = getMinutes(duration);
                                    }
                                    mygraph.getLabel(dt);
                                    // A gap of more than one day since the previous shown record
                                    // adds one zero per missing day, before this value. For
                                    // example, records on the 1st and 4th give value, 0, 0,
                                    // value.
                                    if (mygraph.sel_howfarback.Equals(mygraph.LAST7DAYS)) {
                                        if (!first_time) {
                                            TimeSpan ts = dt - prev_dt;
                                            int daygap = ts.Days;
                                            if (daygap > 1) {
                                                for (int j = 1;j < daygap;j++) {
                                                    prev_dt = prev_dt.AddDays(1);
                                                    mygraph.getLabel(prev_dt);
                                                    al.Add((double)0);
                                                }
                                            }
                                        }
                                        // prev_dt only moves for LAST7DAYS. No zeros go before the
                                        // first record: with a week starting on the 1st and a
                                        // first record on the 4th, the 4th becomes the first bar
                                        // and the missing days are padded later, after the last
                                        // bar.
                                        prev_dt = dt;
                                    }
                                    al.Add(dvalue);
                                }
                            }
                            // Cleared after any complete record, even one filtered out, so later
                            // gaps are measured from shown records only.
                            first_time = false;
                        }
                        lcount = 0;
                    } else {
                        lcount++;
                    }
                }
                sr.Close();
            } catch {
                // sr is still null if opening the file failed, so it is closed only when it was
                // opened.
                if (sr != null) {
                    sr.Close();
                }
            }
        }

        /// <summary>
        /// Returns without redrawing when the same period, and for distance the same units, are
        /// already shown. For duration only the period is compared.
        /// </summary>
        void display_data(string howfarbacktogo, string units)
        {
            if (show_distance) {
                if (mygraph.sel_howfarback != null) {
                    if (mygraph.sel_howfarback.Equals(howfarbacktogo)) {
                        if (sel_units != null && sel_units.Equals(units)) {
                            return;
                        }
                    }
                }
                this.Text = "Distance " + units;
                graph1.YLeftAxis.Label = units;
            } else {
                if (mygraph.sel_howfarback != null) {
                    if (mygraph.sel_howfarback.Equals(howfarbacktogo)) {
                        return;
                    }
                }
                this.Text = "Cardio Duration";
                graph1.YLeftAxis.Label = "Minutes";
            }
            // Set before reading: getWorkoutHist filters on startdate and sel_howfarback, and
            // getDistance converts into sel_units.
            mygraph.sel_howfarback = howfarbacktogo;
            startdate = mygraph.getStartDate(howfarbacktogo);
            sel_units = units;
            ArrayList bar_values = new ArrayList();
            // Both files make one series of bars.
            mygraph.init();
            first_time = true;
            prev_dt = startdate;
            if (is_eval_version) {
                // The history file is read before today's file, so the bars stay in date order and
                // the gap check continues from the last history record.
                getWorkoutHist(bar_values, pdb.CARDIO_DEMO_HIST_FILENAME);
            } else {
                getWorkoutHist(bar_values, pdb.CARDIO_HIST_FILENAME);
            }
            getWorkoutHist(bar_values, pdb.CARDIO_TODAY_FILENAME);
            // Pads to seven bars, counting the bars of both files.
            if (mygraph.sel_howfarback.Equals(mygraph.LAST7DAYS)) {
                if (bar_values.Count < 7) {
                    // For example, four bars give three more zeros, each dated one day after
                    // prev_dt.
                    int nmore = 7 - bar_values.Count;
                    for (int j = 0;j < nmore;j++) {
                        prev_dt = prev_dt.AddDays(1);
                        mygraph.getLabel(prev_dt);
                        bar_values.Add((double)0);
                    }
                }
            }
            // Adds one closing zero bar once mygraph has produced a label.
            if ((mygraph.sel_howfarback.Equals(mygraph.LAST6MONTHS)) ||
                (mygraph.sel_howfarback.Equals(mygraph.LASTYEAR)) ||
                (mygraph.sel_howfarback.Equals(mygraph.ETERNITY))) {
                if (mygraph.last_label != null) {
                    bar_values.Add((double)0);
                }
            }
            // Every bar value was added as a boxed double, so the cast in the loop below unboxes
            // it safely. ys holds one row, drawn as bars by Plots[0].
            int numdays = bar_values.Count;
            graph1.SuspendLayout();
            graph1.Title.Text = this.Text;
            graph1.Clear();
            graph1.XAxis.MajorTickCount = 1;
            graph1.XAxis.LabelFormat = LabelFormat.Custom;
            // The x-axis gets three text labels: the start date, the midpoint and today.
            DateTime midpoint_date = 
                    mygraph.getMidPoint(startdate,DateTime.Today);
            string[] labels = new string[] {
                    startdate.Date.ToShortDateString(), 
                    midpoint_date.Date.ToShortDateString(),
                    DateTime.Now.Date.ToShortDateString()};
            this.graph1.XLabels =labels;
            this.graph1.Plots[0].PlotType = PlotType.Bar;
            this.graph1.Plots[0].Symbol = Symbol.Circle;
            this.graph1.XAxisAutoScale = true;

            double[,] ys = new double[1,numdays];
            for (int i=0;i < numdays;++i) {
                ys[0,i] = (double) bar_values[i];
            }
            graph1.YValues = ys;
            graph1.ResumeLayout();
        }
        private void cardioDistGraph_Load(object sender, System.EventArgs e)
        {

            // The first chart shows the last seven days in miles. display_data returns at once if
            // that chart is already shown.
            display_data(mygraph.LAST7DAYS, MILES);
        }

        private void durationCB_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Changing the period keeps the currently selected units.
            string howfarbacktogo = (string) durationCB.SelectedItem;
            display_data(howfarbacktogo, sel_units);
        }

        private void unitsCB_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Unit changes are ignored until a period has been set, since display_data needs
            // sel_howfarback to choose the start date.
            if (mygraph.sel_howfarback == null) return;
            string units = (string) unitsCB.SelectedItem;
            display_data(mygraph.sel_howfarback, units);
        }
    }
}
