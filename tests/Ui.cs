using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace renravex.Tests
{
	/// <summary>
	/// Drives the program's modal dialogs and message boxes as a user would, and reaches the
	/// private controls and handlers that a click reaches.
	/// </summary>
	public static class Ui
	{
		static readonly BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>
		/// Runs start; each modal form opened meanwhile goes to the next dialog step and is then
		/// closed, each message box is recorded as "caption|text" and closed.
		/// </summary>
		public static List<string> Run(Action start, params Action<Form>[] dialogs)
		{
			var messages = new List<string>();
			var seen = new HashSet<Form>();
			int next = 0;
			Func<Timer> watch = null;
			watch = () => {
				var timer = new Timer { Interval = 30 };
				timer.Tick += (s, e) => {
					foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) {
						if (!f.Visible || !f.Modal || seen.Contains(f))
							continue;
						seen.Add(f);
						if (f.GetType().Name == "MessageBoxForm") {
							messages.Add(f.Text + "|" + f.GetType().GetField("msgbox_text", Any).GetValue(f));
							f.DialogResult = DialogResult.OK;
							continue;
						}
						if (next < dialogs.Length) {
							// the step may open nested dialogs, which a timer of their own handles
							Timer inner = watch();
							try {
								dialogs[next++](f);
							} finally {
								inner.Dispose();
							}
						}
						if (!f.IsDisposed && f.Visible && f.DialogResult == DialogResult.None)
							f.DialogResult = DialogResult.Cancel;
					}
				};
				timer.Start();
				return timer;
			};
			Timer outer = watch();
			try {
				start();
			} finally {
				outer.Dispose();
			}
			return messages;
		}

		public static T Get<T>(object o, string field)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType) {
				FieldInfo fi = t.GetField(field, Any | BindingFlags.DeclaredOnly);
				if (fi != null)
					return (T)fi.GetValue(o);
			}
			throw new MissingFieldException(o.GetType().Name, field);
		}

		/// <summary>Calls a private method; an event handler called with no arguments gets (null, EventArgs.Empty).</summary>
		public static object Call(object o, string method, params object[] args)
		{
			MethodInfo mi = o.GetType().GetMethod(method, Any);
			if (args.Length == 0 && mi.GetParameters().Length == 2)
				args = new object[] { null, EventArgs.Empty };
			try {
				return mi.Invoke(o, args);
			} catch (TargetInvocationException e) {
				throw e.InnerException;
			}
		}

		public static string Path(string file)
		{
			return new ppcDb().getDbDir(file);
		}

		public static void Write(string file, params string[] lines)
		{
			File.WriteAllLines(Path(file), lines);
		}

		public static string Read(string file)
		{
			return File.Exists(Path(file)) ? File.ReadAllText(Path(file)) : "";
		}

		/// <summary>Form1 made and shown behind the trial check, with vital info so no first-start dialog opens.</summary>
		public static Form1 MainForm()
		{
			if (Read("vitalinfo.dat") == "")
				Write("vitalinfo.dat", "Male,177.8,1990," + new ppcDb().getFormatedDate(DateTime.Today) + ",");
			var form = new Form1();
			form.eval_version.setEvalVersionState(false);
			Run(() => form.Show());
			return form;
		}
	}

	/// <summary>Leaves the data folder as the test found it and closes the forms the test left open.</summary>
	public abstract class DataTest : IDisposable
	{
		readonly HashSet<string> before = new HashSet<string>(Directory.GetFiles(Ui.Path(null)));

		public virtual void Dispose()
		{
			foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
				f.Dispose();
			foreach (string file in Directory.GetFiles(Ui.Path(null)))
				if (!before.Contains(file))
					File.Delete(file);
		}
	}
}
