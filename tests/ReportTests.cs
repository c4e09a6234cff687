/*
 * Seeds the history files and today's files with dated records and checks the report dialogs built
 * from them. These are the cardio duration and distance graphs, the cardio and strength history
 * grids, the strength graph and the fitness test results. Dates are relative to today, so the
 * chosen periods always cover them. Helpers read graph values rounded to six places, flatten grid
 * rows, raise a column-header click, and capture the resulting order or the exception's type name.
 * Records of another user are mixed in each time and must never show.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Mooseworks.GI;
using Xunit;

namespace renravex.Tests
{
	public class ReportTests : DataTest
	{
		static readonly metricCalc mc = new metricCalc();

		static string Day(int d)
		{
			// Invariant culture keeps the year-month-day form whatever the thread culture is.
			return DateTime.Today.AddDays(d).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
		}

		static double[] Bars(Form f, string graph, int row = 0)
		{
			double[,] y = Ui.Get<Graph>(f, graph).YValues;
			// row selects the series. Rounding both sides through R keeps conversion noise from
			// breaking exact equality.
			return Enumerable.Range(0, y.GetLength(1)).Select(i => Math.Round(y[row, i], 6)).ToArray();
		}

		static double[] R(params double[] v)
		{
			return v.Select(x => Math.Round(x, 6)).ToArray();
		}

		static DataGridView Grid(Form f)
		{
			return (DataGridView)Ui.Get<Control>(f, "smartGrid1").Controls[0];
		}

		// the rows shown, cells joined by '|', blank rows left out
		static string[] Rows(Form f)
		{
			return Grid(f).Rows.Cast<DataGridViewRow>()
				.Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value))))
				.Where(s => s.Trim('|', ' ') != "").ToArray();
		}

		// a click on the column header with this text, as the grid raises it
		static void Header(Form f, string text)
		{
			DataGridView g = Grid(f);
			int i = g.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == text).Index;
			try {
				// OnColumnHeaderMouseClick is protected, so it is invoked by reflection with a
				// left click at row -1, the header row.
				typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
					.Invoke(g, new object[] { new DataGridViewCellMouseEventArgs(i, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
			} catch (TargetInvocationException e) {
				// Reflection wraps any exception the handler throws; rethrowing the inner one lets
				// Order report the real type.
				throw e.InnerException;
			}
		}

		// the first cell of each row after act, or the failure
		static string Order(Form f, Action act)
		{
			// A sort that throws returns the exception's type name instead of failing the test at
			// once, so the mismatch shows in the assertion.
			try {
				act();
				return string.Join(",", Rows(f).Select(r => r.Split('|')[0]));
			} catch (Exception e) {
				return e.GetType().Name;
			}
		}

		static void Open(string handler, params Action<Form>[] steps)
		{
			using (Form1 form = Ui.MainForm())
				Assert.Empty(Ui.Run(() => Ui.Call(form, handler), steps));
		}

		[Fact]
		public void CardioDurationGraphShowsMinutesPerDay()
		{
			// Another user's 40-minute run today must not count.
			Ui.Write("cardio_hist.dat", "NO User,Bike,20,KM,1:05:00," + Day(-3) + ",", "Ann,Run,5,Miles,0:40:00," + Day(0) + ",");
			Ui.Write("todays_cardio.dat", "NO User,Run,3.1,Miles,0:25:30," + Day(0) + ",");
			double[] week = null, month = null;
			Open("CardioDurMI_Click", d => {
				week = Bars(d, "graph1");
				Ui.Get<ComboBox>(d, "durationCB").SelectedIndex = 1;
				month = Bars(d, "graph1");
			});
			// one week of bars over both files
			Assert.Equal(R(65, 0, 0, 25, 0, 0, 0), week);
			// With the second duration choice the two days with records become two bars. The
			// 1:05:00 ride counts as 65 minutes and the 0:25:30 run as 25, with seconds dropped.
			Assert.Equal(R(65, 25), month);
		}

		[Fact]
		public void CardioDistanceGraphShowsMilesAndConvertsToKM()
		{
			Ui.Write("cardio_hist.dat", "NO User,Run,3,Miles,0:25:30," + Day(-3) + ",",
				"NO User,Bike,10,KM,0:30:00," + Day(-2) + ",", "NO User,Swim,1760,Yards,0:40:00," + Day(-1) + ",",
				"Ann,Run,9,Miles,1:20:00," + Day(-1) + ",", "NO User,Row,2000,Meters,0:10:00," + Day(0) + ",");
			double[] miles = null, km = null;
			string label = null;
			Open("CardioDistMI_Click", d => {
				miles = Bars(d, "graph1");
				Ui.Get<ComboBox>(d, "unitsCB").SelectedItem = "KM";
				km = Bars(d, "graph1");
				label = Ui.Get<Graph>(d, "graph1").YLeftAxis.Label;
			});
			// The expected values go through the same conversion methods rather than literal
			// numbers; the yards convert first to metres, then to miles.
			double yd = mc.YardsToMeters(1760);
			// Another user's 9-mile run on the same day is excluded, so the third bar holds only
			// the swim.
			Assert.Equal(R(3, mc.MetersToMiles(10000), mc.MetersToMiles(yd), mc.MetersToMiles(2000), 0, 0, 0), miles);
			// In kilometres, three miles go through metres divided by 1000, ten km stay as is, and
			// 2000 m become 2.
			Assert.Equal(R(mc.MilesToMeters(3) / 1000, 10, yd / 1000, 2, 0, 0, 0), km);
			Assert.Equal("KM", label);
		}

		[Fact]
		public void DistanceGraphEndsLongPeriodsWithZeroBar()
		{
			Ui.Write("cardio_hist.dat", "NO User,Run,3,Miles,0:25:30," + Day(-2) + ",");
			Ui.Write("todays_cardio.dat", "NO User,Run,2,Miles,0:20:00," + Day(0) + ",");
			var shown = new double[3][];
			string start = null;
			Open("CardioDistMI_Click", d => {
				for (int i = 0; i < 3; i++) {
					// Indexes 2 to 4 of durationCB, the last being Eternity, all give the two days
					// with records and a closing zero bar.
					Ui.Get<ComboBox>(d, "durationCB").SelectedIndex = 2 + i;
					shown[i] = Bars(d, "graph1");
				}
				start = Ui.Get<Graph>(d, "graph1").XLabels[0];
			});
			Assert.All(shown, s => Assert.Equal(R(3, 2, 0), s));
			// Eternity starts at the first record
			Assert.Equal(DateTime.Today.AddDays(-2).ToShortDateString(), start);
		}

		[Fact]
		public void CardioHistoryShowsThisUsersRowsSorted()
		{
			Ui.Write("users.dat", "Bob,Ann,");
			Ui.Write("cardio_hist.dat", "Bob,Run,3,Miles,0:25:30," + Day(-2) + ",",
				"Ann,Bike,20,Miles,1:00:00," + Day(-1) + ",", "Bob,Swim,1,KM,0:40:00," + Day(-3) + ",");
			Ui.Write("todays_cardio.dat", "Bob,Bike,15,KM,0:50:00," + Day(0) + ",");
			string title = null, byDate = null, byType = null;
			string[] rows = null;
			Open("CardioHistMI_Click", d => {
				title = d.Text;
				rows = Rows(d);
				byDate = Order(d, () => Ui.Get<ComboBox>(d, "SortDirCB").SelectedIndex = 1);
				byType = Order(d, () => Header(d, "Workout"));
			});
			// The title carries the name listed first in users.dat.
			Assert.Equal("Cardio History Bob", title);
			// Rows keep file order, history file first and then today's file, with distance and
			// units joined.
			Assert.Equal(new[] { "Run|3 Miles|0:25:30|" + Day(-2), "Swim|1 KM|0:40:00|" + Day(-3),
				"Bike|15 KM|0:50:00|" + Day(0) }, rows);
			// Descending date puts today's Bike first and the oldest Swim last.
			Assert.Equal("Bike,Run,Swim", byDate);
			// The header click sorts by workout type while descending stays chosen, giving Swim,
			// Run, Bike.
			Assert.Equal("Swim,Run,Bike", byType);
		}

		[Fact]
		public void StrengthHistoryShowsThisUsersRowsAndSortsByEveryColumn()
		{
			Ui.Write("users.dat", "Bob,Ann,");
			Ui.Write("workout_hist.dat", "Bob,Squat,20,KG,4,8,Barbell," + Day(-1) + ",",
				"Ann,Bench,99,LBs,5,5,Bench," + Day(-1) + ",", "Bob,Row,30,KG,2,9,Machine," + Day(-2) + ",");
			Ui.Write("todays_workout.dat", "Bob,Curl,40,KG,3,6,Dumbbell," + Day(0) + ",");
			// ascending order of each column offered (A Squat, B Row, C Curl)
			var asc = new Dictionary<string, string> {
				{ "Date", "BAC" }, { "Technique", "CBA" }, { "Eqpt", "ACB" },
				{ "Sets", "BCA" }, { "Reps", "CAB" }, { "Wght", "ABC" } };
			Func<string, string> names = s => string.Join(",", s.Select(c => c == 'A' ? "Squat" : c == 'B' ? "Row" : "Curl"));
			string title = null;
			string[] rows = null;
			var want = new List<string>();
			var got = new List<string>();
			Open("StTrnHistMI_Click", d => {
				title = d.Text;
				rows = Rows(d);
				ComboBox col = Ui.Get<ComboBox>(d, "ColumnCB");
				// from Technique on, Date last, so each sort changes the order
				for (int i = 1; i <= col.Items.Count; i++) {
					// i % Count wraps the last pass to index 0, Date, so Date is sorted last,
					// after Technique has already moved the rows.
					string c = (string)col.Items[i % col.Items.Count];
					want.Add(c + " " + names(asc[c]));
					got.Add(c + " " + Order(d, () => col.SelectedIndex = i % col.Items.Count));
				}
				// With descending chosen, each header click must give the reverse of that column's
				// ascending order.
				Ui.Get<ComboBox>(d, "SortDirCB").SelectedIndex = 1;
				foreach (DataGridViewColumn h in Grid(d).Columns) {
					// For example, Wght ascending is ABC, 20, 30 and 40 KG, so reversed it expects
					// Curl, Row, Squat.
					want.Add(h.HeaderText + " " + names(new string(asc[h.HeaderText].Reverse().ToArray())));
					got.Add(h.HeaderText + " " + Order(d, () => Header(d, h.HeaderText)));
				}
			});
			Assert.Equal("Strength Training Bob", title);
			Assert.Equal(new[] { "Squat|Barbell|4|8|20 KG|" + Day(-1), "Row|Machine|2|9|30 KG|" + Day(-2),
				"Curl|Dumbbell|3|6|40 KG|" + Day(0) }, rows);
			// Six columns, each sorted once from the combo box and once by header, give 12
			// results.
			Assert.Equal(12, got.Count);
			Assert.Equal(want, got);
		}

		[Fact]
		public void StrengthGraphListsBothTechniquesAndChartsTheChosenOne()
		{
			Ui.Write("workout_hist.dat", "NO User,Squat,100,LBs,3,10,Barbell," + Day(-2) + ",",
				"NO User,Curl,30,LBs,2,12,Dumbbell," + Day(-1) + ",", "Ann,Bench,90,LBs,5,5,Bench," + Day(-1) + ",",
				"NO User,Row,50,LBs,3,x,Machine," + Day(-1) + ",", "NO User,Dips,0,LBs,3,10,Bar," + Day(-100) + ",");
			Ui.Write("todays_workout.dat", "NO User,Squat,110,LBs,3,8,Barbell," + new ppcDb().getTodayDate() + ",");
			string[] list = null, all = null;
			double[][] squat = null, curl = null, row = null;
			Func<Form, double[][]> charts = d => new[] { Bars(d, "WeightGraph"), Bars(d, "SetsRepsGraph", 0), Bars(d, "SetsRepsGraph", 1) };
			Open("StrTrnGrphMI_Click", d => {
				ComboBox cb = Ui.Get<ComboBox>(d, "TechniqueNameCB");
				list = cb.Items.Cast<string>().ToArray();
				squat = charts(d);
				cb.SelectedItem = "Curl";
				curl = charts(d);
				cb.SelectedItem = "Row";
				row = charts(d);
				Ui.Get<ComboBox>(d, "durationCB").SelectedItem = "Eternity...";
				all = cb.Items.Cast<string>().ToArray();
			});
			// Dips lies outside the default period, so it only joins the list once Eternity is
			// chosen. Bench belongs to another user and appears in neither list.
			Assert.Equal(new[] { "Squat", "Curl", "Row" }, list);
			Assert.Equal(new[] { "Squat", "Curl", "Row", "Dips" }, all);
			// weight; reps; sets, each after the opening zero
			Assert.Equal(new[] { R(0, 100, 110), R(0, 10, 8), R(0, 3, 3) }, squat);
			Assert.Equal(new[] { R(0, 30), R(0, 12), R(0, 2) }, curl);
			// a row whose reps are not a number is left out of all three
			Assert.Equal(new[] { R(0), R(0), R(0) }, row);
		}

		[Fact]
		public void FitnessTestResultsShowChosenTestWithStartDateAndSort()
		{
			string today = new ppcDb().getFormatedDate(DateTime.Today);
			Ui.Write("fittest_hist.dat", "NO User,Push Ups,20|N/A|-1|,Fair,01/05/24,",
				"NO User,Sit Ups,40|N/A|-1|,Good,01/04/24,", "Ann,Push Ups,50|N/A|-1|,Excellent,01/03/24,",
				"NO User,Dash,30|Yards|-1|,N/A,01/06/24,");
			Ui.Write("todays_fittest.dat", "NO User,Push Ups,30|N/A|-1|,Excellent," + today + ",",
				"NO User,Dash,40|Yards|5.2|,N/A," + today + ",", "NO User,Dash,45|Yards|-1|,N/A," + today + ",");
			string[] rows = null;
			string start = null, byNorm = null, byResult = null;
			double[] chart = null, dash = null, dashSecs = null;
			Open("FitTestMI_Click", d => {
				Ui.Get<ComboBox>(d, "FitTestCB").SelectedItem = "Push Ups";
				rows = Rows(d);
				chart = Bars(d, "graph1");
				start = Ui.Get<Graph>(d, "graph1").XLabels[0];
				byNorm = Order(d, () => Ui.Get<ComboBox>(d, "ColumnCB").SelectedItem = "Norm");
				byResult = Order(d, () => Header(d, "Results"));
				Ui.Get<ComboBox>(d, "FitTestCB").SelectedItem = "Dash";
				dash = Bars(d, "graph1");
				dashSecs = Bars(d, "graph1", 1);
			});
			// Only this user's Push Ups rows show, as value, rating and date, in file order.
			Assert.Equal(new[] { "20|Fair|01/05/24", "30|Excellent|" + today }, rows);
			Assert.Equal(R(0, 20, 30), chart);
			// The graph's first X label is the earliest shown record's date in short date form.
			Assert.Equal(new DateTime(2024, 1, 5).ToShortDateString(), start);
			// Sorting by Norm puts Excellent before Fair, so 30 comes first.
			Assert.Equal("30,20", byNorm);
			Assert.Equal("20,30", byResult);
			// results without a time get no seconds; the time stays beside its own result
			Assert.Equal(R(0, 30, 40, 45), dash);
			Assert.Equal(R(0, 0, 5.2, 0), dashSecs);
		}

		[Fact]
		public void FitTestSavedInAnyCultureShowsWithItsDate()
		{
			CultureInfo was = Thread.CurrentThread.CurrentCulture;
			// The finally block restores the thread culture, so later tests on this thread see the
			// one they started with.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
			try {
				string today = new ppcDb().getFormatedDate(DateTime.Today);
				// save2db returns 0 for this save.
				Assert.Equal(0, new FitTestCls().save2db("Dash", "NO User", "40|Yards|5.2|"));
				Assert.EndsWith("NO User,Dash,40|Yards|5.2|,N/A," + today + ",", Ui.Read("todays_fittest.dat").TrimEnd());
				string[] rows = null;
				string start = null;
				double[] data = null, secs = null;
				Open("FitTestMI_Click", d => {
					Ui.Get<ComboBox>(d, "FitTestCB").SelectedItem = "Dash";
					rows = Rows(d);
					data = Bars(d, "graph1");
					secs = Bars(d, "graph1", 1);
					start = Ui.Get<Graph>(d, "graph1").XLabels[0];
				});
				// A record with a time is shown as distance, units and seconds in one cell.
				Assert.Equal(new[] { "40 Yards in 5.2 seconds|N/A|" + today }, rows);
				Assert.Equal(R(0, 40), data);
				Assert.Equal(R(0, 5.2), secs);
				Assert.Equal(DateTime.Today.ToShortDateString(), start);
			} finally {
				Thread.CurrentThread.CurrentCulture = was;
			}
		}
	}
}
