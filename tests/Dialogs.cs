using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace TimeMeasurementMan.Tests
{
	// Works the program's modal dialogs from a timer while the code under test shows them.
	static class Dialogs
	{
		// runs action, closing each message box it opens (Mono's MessageBoxForm); returns their texts
		public static List<string> Messages(Action action) {
			List<string> texts = new List<string>();
			Timer timer = new Timer();
			// A Windows Forms timer ticks only while a message loop runs, which includes the
			// nested loop of a modal dialog.
			timer.Interval = 100;
			timer.Tick += delegate {
				Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
				if (box == null) return;
				// The message text is read from a private field of the box. If that field is
				// absent, the box's own Text is used.
				FieldInfo field = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
				texts.Add((field != null) ? (string)field.GetValue(box) : box.Text);
				box.Close();
			};
			timer.Start();
			try {
				action();
			} finally {
				timer.Dispose();
			}
			return texts;
		}

		// runs action, which shows a dialog T; step works it once it is up and must close it (a dialog step
		// that throws is closed and its exception thrown here); returns the texts of the message boxes
		public static List<string> Work<T>(Action action, Action<T> step) where T : Form {
			Exception error = null;
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate {
				T form = Application.OpenForms.OfType<T>().FirstOrDefault();
				if (form == null) return;
				// Stopped before step runs, so message boxes step opens cannot tick step again on
				// the same form.
				timer.Stop();
				try {
					step(form);
				} catch (Exception e) {
					error = e;
					// Closing the dialog lets action return, so the error can be rethrown after
					// Messages.
					form.DialogResult = DialogResult.Cancel;
				}
			};
			timer.Start();
			List<string> texts;
			try {
				// Both timers run together, so message boxes raised by step are collected too.
				texts = Messages(action);
			} finally {
				timer.Dispose();
			}
			if (error != null) throw new InvalidOperationException("dialog step failed", error);
			return texts;
		}

		public static C Find<C>(Form form, string name) where C : System.Windows.Forms.Control {
			// Single throws when the name is missing or found more than once.
			return (C)form.Controls.Find(name, true).Single();
		}
	}
}
