/*
 * Covers the pace and one-rep-max calculators and the About box, each opened from a fresh main
 * form through its menu handler. Calc fills a calculator, presses its Calc button and returns the
 * message strings followed by the chosen labels' texts. One array comparison therefore checks both
 * the refusal and what the labels show. Bad-input cases expect one message and an empty result
 * label.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace renravex.Tests
{
	public class MiscTests : DataTest
	{
		// Opens a dialog from Form1's menu handler, lets fill set it up, clicks Calc and returns the
		// labels' texts after the messages shown.
		static string[] Calc(string handler, Action<Form> fill, params string[] labels)
		{
			string[] shown = new string[labels.Length];
			using (Form1 form = Ui.MainForm()) {
				var msgs = Ui.Run(() => Ui.Call(form, handler), d => {
					fill(d);
					Ui.Get<Button>(d, "CalcBut").PerformClick();
					for (int i = 0; i < labels.Length; i++)
						shown[i] = Ui.Get<Label>(d, labels[i]).Text;
				});
				// Messages come first and label texts last, so callers list the expected messages
				// before the label texts.
				msgs.AddRange(shown);
				return msgs.ToArray();
			}
		}

		static Action<Form> Pace(string dist, string unit, int h, int m, int s)
		{
			return d => {
				Ui.Get<TextBox>(d, "DistTF").Text = dist;
				Ui.Get<ComboBox>(d, "UnitCB").SelectedItem = unit;
				Ui.Get<ComboBox>(d, "HoursCB").SelectedIndex = h;
				Ui.Get<ComboBox>(d, "MinsCB").SelectedIndex = m;
				Ui.Get<ComboBox>(d, "SecsCB").SelectedIndex = s;
			};
		}

		static Action<Form> Lift(string weight, string reps)
		{
			return d => {
				Ui.Get<TextBox>(d, "WeightTF").Text = weight;
				Ui.Get<TextBox>(d, "RepsTF").Text = reps;
			};
		}

		[Fact]
		public void PaceCalcGivesPaceAndMarathonTime()
		{
			// 50 minutes over 10 km gives 5:00 per km.
			Assert.Equal(new[] { "Pace: 5:00 per km", "Marathon: 3:31:00" },
				Calc("PaceCalcMI_Click", Pace("10", "KM", 0, 50, 0), "PaceLBL", "MarathonLBL"));
			// 26.22 miles at 8:00 per mile is 209.76 minutes
			Assert.Equal(new[] { "Pace: 8:00 per mile", "Marathon: 3:29:46" },
				Calc("PaceCalcMI_Click", Pace("3", "Miles", 0, 24, 0), "PaceLBL", "MarathonLBL"));
		}

		[Theory]
		[InlineData("x", "Invalid input.|Distance must be numeric.")]
		[InlineData("0", "Invalid input.|Distance must be greater than 0.")]
		public void PaceCalcRefusesBadDistance(string dist, string msg)
		{
			// A refused distance leaves PaceLBL empty, so the result array ends with "".
			Assert.Equal(new[] { msg, "" }, Calc("PaceCalcMI_Click", Pace(dist, "KM", 0, 50, 0), "PaceLBL"));
		}

		[Fact]
		public void OneRepMaxGivesBrzyckiEstimate()
		{
			// 100 * 36 / (37 - 10)
			Assert.Equal(new[] { "1 Rep Max: 133.3" }, Calc("OneRepMaxMI_Click", Lift("100", "10"), "MaxLBL"));
		}

		[Theory]
		[InlineData("abc", "10", "Weight must be numeric.")]
		[InlineData("100", "0", "Reps must be a whole number from 1 to 36.")]
		[InlineData("100", "37", "Reps must be a whole number from 1 to 36.")]
		[InlineData("100", "x", "Reps must be a whole number from 1 to 36.")]
		public void OneRepMaxRefusesBadInput(string weight, string reps, string msg)
		{
			// The message names the range 1 to 36; 0 and 37 sit just outside it, and a non-number
			// gets the same message.
			Assert.Equal(new[] { "Invalid input.|" + msg, "" }, Calc("OneRepMaxMI_Click", Lift(weight, reps), "MaxLBL"));
		}

		[Fact]
		public void AboutShowsTitleAndVersion()
		{
			string title = null, version = null;
			using (Form1 form = Ui.MainForm())
				Ui.Run(() => Ui.Call(form, "AboutMI_Click"), d => {
					title = Ui.Get<Label>(d, "TitleLBL").Text;
					version = Ui.Get<Label>(d, "VersionLBL").Text;
				});
			// The label texts are captured inside the step and asserted after the form has been
			// disposed.
			Assert.Equal("Build your Body", title);
			Assert.Equal("Version 1.0.0", version);
		}
	}
}
