/*
 * Tests the pre-planned workouts tree and the workout dialog it loads. Workout files (.pdb) hold
 * technique records plus a DESCR record, whose second field names the tree group and whose sixth
 * holds the long description; the tree groups files under that short name. Tests write such files,
 * select a file node, call the form's handlers, and compare messages, grid contents and the
 * records saved to todays_workout.dat. One test puts a shell script named wmplayer.exe first on
 * PATH to record which video path the dialog launches.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace renravex.Tests
{
	public class PrePlannedTests : DataTest
	{
		/// <summary>
		/// Three technique records come first: the first names a video file and the others name
		/// none. The DESCR record follows. The video field is what enables or disables ViewVideoBut
		/// below.
		/// </summary>
		static readonly string[] Legs = {
			"Dumbbell,Bicep Curl,Standing,10,3,Curl slowly.,curl.wmv,Arms-Bicep,Strength,",
			"Barbell,Squat,Standing,8,4,Go deep.,,Legs-Quads,Strength,",
			"Machine,Leg Curl,Lying,12,3,Curl to the hips.,,Legs-Hamstring,Strength,",
			"DESCR,Legs day,,,,Three exercises for the legs.,,,," };

		static TreeView Tree(Form1 form)
		{
			return Ui.Get<TreeView>(form, "PrePlannedWorkoutsTreeView");
		}

		static void Select(Form1 form, string file)
		{
			// File nodes sit one level under the group nodes, and the parent is expanded before
			// the node is selected.
			TreeNode node = Tree(form).Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => n.Text == file);
			node.Parent.Expand();
			Tree(form).SelectedNode = node;
		}

		[Fact]
		public void ListGroupsFilesByShortDescriptionAndRefreshShowsNewFiles()
		{
			Ui.Write("a.pdb", Legs);
			Ui.Write("b.pdb", Legs);
			Ui.Write("c.pdb", "Body Weight,Push Up,Prone,15,3,Straight body.,,Chest,Strength,", "DESCR,Arms day,,,,Arms and chest.,,,,");
			var form = Ui.MainForm();
			// a.pdb and b.pdb share a short description, so only two groups appear and Legs day
			// holds two files.
			Assert.Equal(new[] { "Arms day", "Legs day" }, Tree(form).Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(s => s));
			Assert.Equal(2, Tree(form).Nodes.Cast<TreeNode>().First(n => n.Text == "Legs day").Nodes.Count);

			// Before any file is chosen, the info button only warns.
			Assert.Equal(new[] { "|You must first drill down to a workout." }, Ui.Run(() => Ui.Call(form, "WorkoutInfoBut_Click")));
			Select(form, "c.pdb");
			Assert.Equal(new[] { "|Arms and chest." }, Ui.Run(() => Ui.Call(form, "WorkoutInfoBut_Click")));

			// d.pdb is written after the form has loaded, so it shows only once UpdPPMI_Click
			// rebuilds the tree. The button text check confirms the rebuild keeps the current
			// view.
			Ui.Write("d.pdb", Legs);
			string view = Ui.Get<Button>(form, "ChangeViewBut").Text;
			var messages = Ui.Run(() => Ui.Call(form, "UpdPPMI_Click"));
			Assert.Equal(new[] { "|The list of pre-planned workouts has been updated." }, messages);
			Assert.Equal(3, Tree(form).Nodes.Cast<TreeNode>().First(n => n.Text == "Legs day").Nodes.Count);
			Assert.Equal(view, Ui.Get<Button>(form, "ChangeViewBut").Text);
			form.Dispose();
		}

		[Fact]
		public void LoadWorkoutWalksTechniquesPlaysVideoAndSavesToDiary()
		{
			Ui.Write("a.pdb", Legs);
			Ui.Write("curl.wmv", "video");
			string bin = Path.Combine(Path.GetTempPath(), "wmplayer-test");
			Directory.CreateDirectory(bin);
			// The script writes its first argument to a file named after itself plus .log, so the
			// test can read which path was launched. Any old log is deleted first so a leftover
			// cannot satisfy the check.
			File.WriteAllText(Path.Combine(bin, "wmplayer.exe"), "#!/bin/sh\necho \"$1\" > \"$0.log\"\n");
			File.Delete(Path.Combine(bin, "wmplayer.exe.log"));
			System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "wmplayer.exe")).WaitForExit();
			string path = Environment.GetEnvironmentVariable("PATH");
			// ':' is the Unix PATH separator, and the script directory goes first so it is found
			// before any other player.
			Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
			var form = Ui.MainForm();
			Select(form, "a.pdb");
			string[] shown = new string[4];
			var messages = Ui.Run(() => Ui.Call(form, "LoadPrePlannedWorkoutBut_Click_1"), dlg => {
				Func<string> title = () => (string)((System.Data.DataTable)Ui.Get<DataGrid>(dlg, "WorkoutGrid").DataSource).Rows[0]["Value"];
				shown[0] = title();
				// Bicep Curl names curl.wmv, which was written above, so the video button is
				// enabled.
				Assert.True(Ui.Get<Button>(dlg, "ViewVideoBut").Enabled);
				Ui.Get<Button>(dlg, "ViewVideoBut").PerformClick();
				// Previous on the first technique gives the "First technique." message.
				Ui.Get<Button>(dlg, "PrevTechBut").PerformClick();
				Ui.Get<Button>(dlg, "NextTechBut").PerformClick();
				shown[1] = title();
				// Squat has an empty video field, so the button is disabled.
				Assert.False(Ui.Get<Button>(dlg, "ViewVideoBut").Enabled);
				Ui.Get<Button>(dlg, "NextTechBut").PerformClick();
				shown[2] = title();
				// past the last technique, onto the description record and beyond
				Ui.Get<Button>(dlg, "NextTechBut").PerformClick();
				Ui.Get<Button>(dlg, "NextTechBut").PerformClick();
				// Both extra Next clicks report the workout complete and leave Leg Curl showing;
				// the DESCR record never becomes the current technique.
				shown[3] = title();
				Ui.Get<Button>(dlg, "SaveBut").PerformClick();
			}, save => {
				Ui.Get<ComboBox>(save, "SetCB").SelectedItem = "3";
				Ui.Get<ComboBox>(save, "RepsCB").SelectedItem = "10";
				Ui.Get<RadioButton>(save, "LBSRB").Checked = true;
				Ui.Get<TextBox>(save, "WeightTF").Text = "100";
				Ui.Get<Button>(save, "saveBut").PerformClick();
			});
			Environment.SetEnvironmentVariable("PATH", path);
			Assert.Equal(new[] { "Bicep Curl", "Squat", "Leg Curl", "Leg Curl" }, shown);
			Assert.Equal(new[] { "First technique.|This is the first technique in the workout.",
				"Workout Completed.|You are done - this was the last technique.",
				"Workout Completed.|You are done - this was the last technique.", "Workout Saved|Workout Saved." }, messages);
			// The player runs as a separate process, so the log is polled up to 50 times at 100
			// ms, five seconds in all.
			for (int i = 0; i < 50 && !File.Exists(Path.Combine(bin, "wmplayer.exe.log")); i++)
				System.Threading.Thread.Sleep(100);
			Assert.Equal(Ui.Path("curl.wmv"), File.ReadAllText(Path.Combine(bin, "wmplayer.exe.log")).Trim());
			// The diary line holds the technique on show when Save was clicked, Leg Curl, with its
			// equipment, Machine.
			Assert.Equal("NO User,Leg Curl,100,LBs,3,10,Machine," + new ppcDb().getTodayDate() + ",\n", Ui.Read("todays_workout.dat"));

			Ui.Run(() => Ui.Call(form, "StTrnHistMI_Click"), hist => {
				DataGridView grid = (DataGridView)Ui.Get<Control>(hist, "smartGrid1").Controls[0];
				Assert.Equal("Leg Curl", grid.Rows[0].Cells[0].Value);
				// History joins weight and unit into the fifth cell.
				Assert.Equal("100 LBs", grid.Rows[0].Cells[4].Value);
			});
			form.Dispose();
		}

		[Fact]
		public void SaveToDiaryRefusesAnEmptyOrNonNumericWeight()
		{
			Ui.Write("a.pdb", Legs);
			var form = Ui.MainForm();
			Select(form, "a.pdb");
			// Each call gives the step for one save dialog; the two Save clicks below open two,
			// filled with "" and "abc".
			Action<Form> weight(string w) => save => {
				Ui.Get<TextBox>(save, "WeightTF").Text = w;
				Ui.Get<Button>(save, "saveBut").PerformClick();
			};
			var messages = Ui.Run(() => Ui.Call(form, "LoadPrePlannedWorkoutBut_Click_1"), dlg => {
				Ui.Get<Button>(dlg, "SaveBut").PerformClick();
				Ui.Get<Button>(dlg, "SaveBut").PerformClick();
			}, weight(""), weight("abc"));
			Assert.Equal(new[] { "Invalid Input.|You must enter a value for weight.", "Invalid Input.|numeric value for weight required." }, messages);
			// todays_workout.dat stays empty after both refusals.
			Assert.Equal("", Ui.Read("todays_workout.dat"));
			form.Dispose();
		}

		[Fact]
		public void LoadWorkoutNeedsAFileWithTechniques()
		{
			// The file has no lines at all. Before it is selected the load button gives a
			// selection error, and after it a no-techniques error.
			Ui.Write("empty.pdb");
			var form = Ui.MainForm();
			Assert.Equal(new[] { "Selection Error.|You must first drill down to a workout." },
				Ui.Run(() => Ui.Call(form, "LoadPrePlannedWorkoutBut_Click_1")));
			Select(form, "empty.pdb");
			Assert.Equal(new[] { "Invalid File.|This file contains no techniques" },
				Ui.Run(() => Ui.Call(form, "LoadPrePlannedWorkoutBut_Click_1")));
			form.Dispose();
		}
	}
}
