/*
 * Checks the Chest body-part button from end to end. The browser it opens must list exactly the
 * shipped techniques.dat records for that part and show the chosen record's position and notes. A
 * set saved from it must reach todays_workout.dat and come back in the history view. Helpers read
 * the expected equipment/technique pairs straight from the data file and flatten the browser's
 * two-level tree into the same sorted form, so the two arrays compare directly. A second pass
 * switches the view and checks the Back button the same way.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace renravex.Tests
{
	public class BodyChartTests : DataTest
	{
		// the fields of the shipped techniques.dat's records of one body part
		static string[][] Records(string part)
		{
			// Lines are split on '\n' and a trailing '\r' is trimmed, so CRLF files give the same
			// fields. Records with 8 or fewer fields, such as blank lines, are dropped before
			// field 7, the body part, is compared.
			return Ui.Read("techniques.dat").Split('\n').Select(l => l.TrimEnd('\r').Split(','))
				.Where(f => f.Length > 8 && f[7] == part).ToArray();
		}

		// "equipment/technique" of those records
		static string[] Held(string part)
		{
			return Records(part).Select(f => f[0] + "/" + f[1]).OrderBy(s => s).ToArray();
		}

		// "equipment/technique" of the browser's tree, after checking each equipment has one node
		static string[] Shown(Form browser)
		{
			TreeNode[] eq = Ui.Get<TreeView>(browser, "TechniquesTreeView").Nodes.Cast<TreeNode>().ToArray();
			// Duplicate equipment names would merge in the flattened list, so the distinct texts
			// are counted against the nodes first.
			Assert.Equal(eq.Length, eq.Select(n => n.Text).Distinct().Count());
			return eq.SelectMany(n => n.Nodes.Cast<TreeNode>().Select(c => n.Text + "/" + c.Text))
				.OrderBy(s => s).ToArray();
		}

		static void Select(Form browser, TreeNode node)
		{
			Ui.Get<TreeView>(browser, "TechniquesTreeView").SelectedNode = node;
		}

		static void Click(Form f, string button)
		{
			Ui.Get<Button>(f, button).PerformClick();
		}

		[Fact]
		public void BodyPartButtonsBrowseSaveAndShowHistory()
		{
			string[] rec = Records("Chest")[0];
			string equip = rec[0], tech = rec[1];
			string today = new ppcDb().getTodayDate();
			// One row belongs to the current user but has another technique, and one belongs to
			// another user with the same technique. Neither may appear in the history, which then
			// holds only today's saved set.
			Ui.Write("workout_hist.dat", "NO User,Other Tech,50,LBs,2,8," + equip + ",2020-01-01,",
				"Ann," + tech + ",70,KG,1,5," + equip + ",2020-01-02,");
			// The appended line is later compared against this earlier content, with line endings
			// normalised on both sides.
			string before = Ui.Read("todays_workout.dat").Replace("\r\n", "\n");
			using (Form1 form = Ui.MainForm()) {
				string[] shown = null, backShown = null, hist = null;
				string title = null, notes = null, histTech = null;
				bool video = true;
				var msgs = Ui.Run(() => Ui.Call(form, "ChestBut_Click", null, EventArgs.Empty),
					b => {
						title = b.Text;
						shown = Shown(b);
						TreeNode eq = Ui.Get<TreeView>(b, "TechniquesTreeView").Nodes.Cast<TreeNode>().First(n => n.Text == equip);
						Select(b, eq.Nodes.Cast<TreeNode>().First(n => n.Text == tech));
						notes = Ui.Get<Label>(b, "NotesLBL").Text;
						video = Ui.Get<Button>(b, "VideoBut").Enabled;
						// The lambdas after this one fill, in order, the save and history dialogs
						// opened by these two clicks and by the two clicks made after the
						// equipment node is chosen.
						Click(b, "SaveBut");
						Click(b, "HistoryBut");
						// back on the equipment node nothing is chosen
						Select(b, eq);
						Click(b, "SaveBut");
						Click(b, "HistoryBut");
					},
					s => {
						Ui.Get<ComboBox>(s, "SetCB").SelectedItem = "3";
						Ui.Get<ComboBox>(s, "RepsCB").SelectedItem = "10";
						Ui.Get<TextBox>(s, "WeightTF").Text = "80";
						Ui.Get<RadioButton>(s, "KGRB").Checked = true;
						Click(s, "saveBut");
					},
					h => {
						var grid = (DataGridView)Ui.Get<Control>(h, "smartGrid1").Controls[0];
						hist = grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
							.Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value))))
							.Where(r => r.Trim('|', ' ') != "").ToArray();
					},
					s => Click(s, "saveBut"),
					h => histTech = Ui.Get<TextBox>(h, "TechniqueNameTF").Text);

				Assert.Equal("Chest", title);
				Assert.Equal(Held("Chest"), shown);
				Assert.Contains(rec[2], notes);   // body position
				Assert.Contains(rec[5], notes);   // notes
				Assert.False(video);   // no video file ships
				// The second save, made with only equipment chosen, ends in the refusal message,
				// so one success and one refusal are recorded in that order.
				Assert.Equal(new[] { "Workout Saved|Workout Saved.", "Invalid Input.|First select a technique." }, msgs);
				Assert.Equal(before + "NO User," + tech + ",80,KG,3,10," + equip + "," + today + ",\n",
					Ui.Read("todays_workout.dat").Replace("\r\n", "\n"));
				// Today's set appears as sets, reps, weight with its unit, and date; both seeded
				// rows are filtered out.
				Assert.Equal(new[] { "3|10|80 KG|" + today }, hist);
				Assert.Equal("Not Selected.", histTech);

				Ui.Call(form, "ChangeViewBut_Click", null, EventArgs.Empty);
				Ui.Run(() => Ui.Call(form, "BackBut_Click", null, EventArgs.Empty), b => backShown = Shown(b));
				Assert.Equal(Held("Back"), backShown);
				// Guards against the previous Equal passing on two empty arrays.
				Assert.NotEmpty(backShown);
			}
		}
	}
}
