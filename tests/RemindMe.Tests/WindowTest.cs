using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RemindMe.Tests
{
	//runs the real window in a fresh working directory, where the program keeps its files
	//closes each dialog it opens and keeps its caption and text
	public abstract class WindowTest : IDisposable
	{
		protected const string DataFile = "\\Fenbevex\\RemindMe\\Files\\Data.txt";
		protected const string SettingsFile = "\\Fenbevex\\RemindMe\\Files\\Settings.txt";
		protected RemindMe window;
		protected readonly List<string> seen = new List<string>();
		//answer given to a message box; a file dialog gets fileName typed in, or is cancelled when null
		protected DialogResult answer = DialogResult.OK;
		protected string fileName;
		private readonly string oldDirectory = Environment.CurrentDirectory;
		private readonly string directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		/// <summary>
		/// a Windows Forms timer ticks on the UI thread inside a modal dialog's message loop, so it
		/// can close dialogs that block the test.
		/// </summary>
		private readonly Timer dialogs = new Timer();

		protected WindowTest()
		{
			Directory.CreateDirectory(directory);
			// the working directory is shared by the whole process, which is why tests never run
			// in parallel.
			Environment.CurrentDirectory = directory;
			dialogs.Interval = 50;
			dialogs.Tick += CloseDialogs;
			dialogs.Start();
		}

		private void CloseDialogs(object sender, EventArgs e)
		{
			// collected first, because closing a form changes Application.OpenForms while it is
			// being walked.
			List<Form> open = new List<Form>();
			foreach (Form form in Application.OpenForms)
			{
				if (!(form is RemindMe))
					open.Add(form);
			}
			foreach (Form form in open)
			{
				FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
				// each dialog is kept as "caption|text"; file dialogs have no text field and keep
				// an empty text.
				seen.Add(form.Text + "|" + (text == null ? "" : text.GetValue(form)));
				if (text == null && fileName != null)
				{
					foreach (Control control in form.Controls)
					{
						//its folder first: mono's dialog may stand in a remembered folder that is gone, and then refuses any name
						if (control is ComboBox && ((ComboBox)control).DropDownStyle == ComboBoxStyle.DropDown)
						{
							control.Text = Path.GetDirectoryName(fileName);
							((Button)form.AcceptButton).PerformClick();
							control.Text = Path.GetFileName(fileName);
						}
					}
					((Button)form.AcceptButton).PerformClick();
				}
				else
				{
					// setting DialogResult on a modal form closes it.
					form.DialogResult = text == null ? DialogResult.Cancel : answer;
				}
			}
		}

		protected void Open()
		{
			window = new RemindMe();
			window.Show();
			// lets start-up handlers and their dialogs run before the test looks.
			Application.DoEvents();
		}

		protected T Find<T>(string name) where T : Control
		{
			// searches nested controls too; a missing name throws.
			return (T)window.Controls.Find(name, true)[0];
		}

		protected static string Saved(params Reminder[] reminders)
		{
			string text = "";
			foreach (Reminder reminder in reminders)
				text += reminder.ToString();
			return text;
		}

		//lets the window's timers run until the condition holds or the seconds pass
		protected void WaitFor(Func<bool> condition, int seconds)
		{
			DateTime end = DateTime.Now.AddSeconds(seconds);
			while (!condition() && DateTime.Now < end)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
		}

		public void Dispose()
		{
			if (window != null)
				window.Dispose();
			dialogs.Dispose();
			// restored first, so the directory is no longer in use when it is deleted.
			Environment.CurrentDirectory = oldDirectory;
			Directory.Delete(directory, true);
		}
	}
}
