/*
 * Checks the main form's start-up. The shipped data marks an evaluation copy that closes as soon
 * as it is shown, and a first start asks for vital information and saves it. The vital info tests
 * fill the dialog with a fixed sex and height and vary only the birth year.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace renravex.Tests
{
	public class StartTests : DataTest
	{
		[Fact]
		public void ShippedDatabaseIsTheEvaluationVersionWhichClosesAtItsStart()
		{
			var form = new Form1();
			Assert.True(form.eval_version.getEvalState());
			var messages = Ui.Run(() => { form.Show(); Application.DoEvents(); });
			// The form is disposed during Show, and no message is shown.
			Assert.True(form.IsDisposed);
			Assert.Empty(messages);
		}

		static Action<Form> VitalInfo(string birthYear)
		{
			return dlg => {
				Ui.Get<ComboBox>(dlg, "SexCB").SelectedItem = "Male";
				// 5 and 10 give 70 inches, which is written as 177.8 cm.
				Ui.Get<ComboBox>(dlg, "BigUnitCB").SelectedItem = "5";
				Ui.Get<ComboBox>(dlg, "SmallUnitCB").SelectedItem = "10";
				Ui.Get<TextBox>(dlg, "BirthYrTF").Text = birthYear;
				Ui.Get<Button>(dlg, "SaveBut").PerformClick();
			};
		}

		[Fact]
		public void FirstStartAsksForVitalInfoAndSavesItInCentimetres()
		{
			// a culture whose decimal separator is the comma that ends the fields
			var was = System.Threading.Thread.CurrentThread.CurrentCulture;
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
			try {
				var form = new Form1();
				// Clearing the evaluation state lets the form go on to ask for vital info.
				form.eval_version.setEvalVersionState(false);
				var messages = Ui.Run(() => form.Show(), VitalInfo("1990"));
				Assert.Equal(new[] { "Data Saved.|Your information has been saved." }, messages);
				// The height keeps a point as separator, and the date uses the invariant
				// month/day/two-digit-year form, despite the comma culture.
				Assert.Equal("Male,177.8,1990," + DateTime.Today.ToString("MM/dd/yy", System.Globalization.CultureInfo.InvariantCulture) + ",\n",
					Ui.Read("vitalinfo.dat"));
				form.Dispose();
			} finally {
				System.Threading.Thread.CurrentThread.CurrentCulture = was;
			}
		}

		[Fact]
		public void VitalInfoRefusesAMissingNonNumericOrUnlikelyBirthYear()
		{
			var form = Ui.MainForm();
			string saved = Ui.Read("vitalinfo.dat");
			// The years are empty, non-numeric, too early, and beyond Int32's range. Each gets
			// exactly one refusal, and vitalinfo.dat stays unchanged.
			foreach (string year in new[] { "", "19x0", "1850", "99999999999" }) {
				var messages = Ui.Run(() => Ui.Call(form, "UpdVitalInfoMI_Click"), VitalInfo(year));
				Assert.Single(messages);
				Assert.StartsWith("Invalid input.|", messages[0]);
			}
			Assert.Equal(saved, Ui.Read("vitalinfo.dat"));
			form.Dispose();
		}
	}
}
