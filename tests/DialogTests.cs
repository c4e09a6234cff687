/*
 * Drives three dialogs reached from the main form: fitness test entry, cardio workout entry, and
 * deletion of pre-planned workout files. Each test fills controls and clicks a button. It then
 * compares the message strings and the text appended to the matching data file, found by reading
 * the file before and after and taking the difference. Bad-input tests check that a refusal leaves
 * the file unchanged. The delete test checks both the file system and the dialog's list.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace renravex.Tests
{
	/// <summary>Fitness test entry, Enter Cardio Workout and Delete Pre-Planned, as Form1 opens them.</summary>
	public class DialogTests : DataTest
	{
		static void Click(Form f, string button)
		{
			Ui.Get<Button>(f, button).PerformClick();
		}

		// Picks the test in Form1's Fitness Testing tree; returns the messages and the lines it appended.
		static string[] FitTest(Form1 form, string test, Action<Form> step, out string added)
		{
			string before = Ui.Read("todays_fittest.dat");
			Ui.Get<TabControl>(form, "tabControl1").SelectedTab = Ui.Get<TabPage>(form, "FitTesttabPage1");
			TreeView tv = Ui.Get<TreeView>(form, "FitTestTreeView");
			// Tests sit one level below the group nodes, so the search flattens the groups;
			// selecting the node is what opens the entry dialog.
			TreeNode node = tv.Nodes.Cast<TreeNode>().SelectMany(g => g.Nodes.Cast<TreeNode>()).First(n => n.Text == test);
			var msgs = Ui.Run(() => tv.SelectedNode = node, step).ToArray();
			// Taking the suffix after the old length relies on the file only being appended to.
			// TrimEnd drops the line ending so the result compares with a bare record.
			added = Ui.Read("todays_fittest.dat").Substring(before.Length).TrimEnd();
			return msgs;
		}

		/// <summary>
		/// A null units or seconds value leaves that control as the dialog set it, which is how
		/// Push Ups is entered without either.
		/// </summary>
		static Action<Form> Enter(string value, string units, string secs)
		{
			return d => {
				Ui.Get<TextBox>(d, "DataTF").Text = value;
				if (units != null)
					Ui.Get<ComboBox>(d, "UnitsCB").SelectedItem = units;
				if (secs != null)
					Ui.Get<TextBox>(d, "TimeTF").Text = secs;
				Click(d, "OkBut");
			};
		}

		[Fact]
		public void FitnessTestIsSavedAndRated()
		{
			// A fixed sex and height are written to vitalinfo.dat, and the ratings checked below
			// depend on them.
			Ui.Write("vitalinfo.dat", "Male,177.8,1990,12/14/26,");
			// Fitness records carry getFormatedDate's form of the date, while the cardio and
			// workout files use getTodayDate.
			string date = new ppcDb().getFormatedDate(DateTime.Today), added;
			using (Form1 form = Ui.MainForm()) {
				string user = Ui.Get<string>(form, "cur_user");
				// 12.7 inches is 32.258 cm: Good (28 to 32), where 12.7 cm would need improvement;
				// 18 inches is 45.72 cm: Good (40 to 45)
				var cases = new[] {
					new { Test = "Push Ups", Step = Enter("30", null, null), Data = "30|N/A|-1|", Rating = "Excellent" },
					new { Test = "Sit and Reach", Step = Enter("12.7", "Inches", null), Data = "12.7|Inches|-1|", Rating = "Good" },
					new { Test = "Vertical Jump", Step = Enter("18", "Inches", null), Data = "18|Inches|-1|", Rating = "Good" },
					new { Test = "Dash", Step = Enter("40", "Yards", "5.2"), Data = "40|Yards|5.2|", Rating = "N/A" },
				};
				foreach (var c in cases) {
					string[] msgs = FitTest(form, c.Test, c.Step, out added);
					// The stored record is user, test name, value|units|seconds with -1 for no
					// seconds, then rating and date; Dash gets "N/A" as its rating.
					Assert.Equal(user + "," + c.Test + "," + c.Data + "," + c.Rating + "," + date + ",", added);
					Assert.Single(msgs);
					Assert.StartsWith("Data Saved|", msgs[0]);
					Assert.Contains(c.Rating == "N/A" ? "Your data has been saved" : "your results are " + c.Rating, msgs[0]);
				}
				// units in upper case, as the parse example writes them, are centimetres too
				var ft = new FitTestCls();
				ft.save2db("Sit and Reach", user, "35|CMS|-1|");
				// Norms is read after save2db returns, so the rating is worked out during the save
				// itself.
				Assert.Equal("Very Good", ft.Norms);
			}
		}

		[Fact]
		public void FitnessTestRefusesNonNumericValues()
		{
			string added;
			using (Form1 form = Ui.MainForm()) {
				bool open = false;
				// All three entries go into one dialog: a non-numeric distance, an empty one and a
				// non-numeric time, each refused in turn.
				string[] msgs = FitTest(form, "Dash", d => {
					Enter("abc", null, "5")(d);
					Enter("", null, "5")(d);
					Enter("40", null, "x")(d);
					// A DialogResult still at None shows that no refusal closed the dialog.
					open = d.DialogResult == DialogResult.None;
				}, out added);
				Assert.True(open);
				Assert.Equal(new[] {
					"Invalid Input.|numeric value for Distance required.",
					"Invalid Input.|You must enter a value for Distance.",
					"Invalid Input.|numeric value for time required." }, msgs);
				// Three refusals append nothing to todays_fittest.dat.
				Assert.Equal("", added);
			}
		}

		// Form1's Workouts > Enter Cardio Workout with the dialog filled in by step
		static string[] Cardio(Form1 form, string distance, out string added)
		{
			string before = Ui.Read("todays_cardio.dat");
			// Every other control is set to the same values, so only the distance varies between
			// tests.
			var msgs = Ui.Run(() => Ui.Call(form, "EnterCardioMI_Click"), d => {
				Ui.Get<ComboBox>(d, "TypeCB").SelectedItem = "Run";
				Ui.Get<TextBox>(d, "DistanceTF").Text = distance;
				Ui.Get<ComboBox>(d, "UnitsCB").SelectedItem = "Miles";
				Ui.Get<ComboBox>(d, "HoursCB").SelectedItem = "0";
				Ui.Get<ComboBox>(d, "MinutesCB").SelectedItem = "25";
				Ui.Get<ComboBox>(d, "SecondsCB").SelectedItem = "30";
				Click(d, "SaveBut");
			}).ToArray();
			added = Ui.Read("todays_cardio.dat").Substring(before.Length).TrimEnd();
			return msgs;
		}

		[Fact]
		public void CardioWorkoutIsSavedAndShownInHistory()
		{
			string today = new ppcDb().getTodayDate(), added;
			using (Form1 form = Ui.MainForm()) {
				string user = Ui.Get<string>(form, "cur_user");
				Assert.Equal(new[] { "Workout Saved|Workout Saved." }, Cardio(form, "3.1", out added));
				// The time is written as hours:minutes:seconds from the three combo boxes, so 0,
				// 25 and 30 give 0:25:30.
				Assert.Equal(user + ",Run,3.1,Miles,0:25:30," + today + ",", added);
				string[] rows = null;
				Ui.Run(() => Ui.Call(form, "CardioHistMI_Click"), h => rows = Ui.Get<DataTable>(h, "CardioHistTable")
					.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)).ToArray());
				// The history table joins distance and units into one cell.
				Assert.Contains("Run|3.1 Miles|0:25:30|" + today, rows);
			}
		}

		[Fact]
		public void CardioWorkoutRefusesBadDistance()
		{
			string added;
			using (Form1 form = Ui.MainForm()) {
				Assert.Equal(new[] { "Invalid Input.|numeric value for distance required." }, Cardio(form, "x", out added));
				Assert.Equal("", added);
				// A non-numeric distance and an empty one get different messages, and neither
				// writes a line.
				Assert.Equal(new[] { "Invalid Input.|You must enter a value for distance." }, Cardio(form, "", out added));
				Assert.Equal("", added);
			}
		}

		[Fact]
		public void DeletePrePlannedRemovesOnlyTheChosenFile()
		{
			// Both files have the same group but different descriptions, so only the file name
			// tells them apart.
			Ui.Write("dlg_a.pdb", "DESCR,Test Workouts,,,,A,,,,");
			Ui.Write("dlg_b.pdb", "DESCR,Test Workouts,,,,B,,,,");
			using (Form1 form = Ui.MainForm()) {
				string[] listed = null;
				var msgs = Ui.Run(() => Ui.Call(form, "DelPrePlannedMI_Click"), d => {
					ListBox lb = Ui.Get<ListBox>(d, "WorkoutsLB");
					// The first Delete runs with nothing selected and must only warn.
					Click(d, "DeleteBut");
					lb.SelectedItem = "dlg_a.pdb";
					Click(d, "DeleteBut");
					listed = lb.Items.Cast<string>().ToArray();
				});
				Assert.Equal(new[] { "Invalid File.|You must select a workout first" }, msgs);
				// Only dlg_a.pdb is removed, from disk and from the list box; dlg_b.pdb stays in
				// both.
				Assert.False(File.Exists(Ui.Path("dlg_a.pdb")));
				Assert.True(File.Exists(Ui.Path("dlg_b.pdb")));
				Assert.DoesNotContain("dlg_a.pdb", listed);
				Assert.Contains("dlg_b.pdb", listed);
			}
		}
	}
}
