/*
 * drives the window through its controls, found by name, and checks the messages collected in seen
 * and the text written to the data and settings files. Each test writes its starting files before
 * calling Open, so the window reads them as it starts. Private handlers and OnClick are reached by
 * reflection where a control has no click of its own
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace RemindMe.Tests
{
	//what the window does with reminders, its files, the tray and the settings, and the rules they rest on
	public class RemindMeTests : WindowTest
	{
		/// <summary>
		/// set once when the class is first used and three days ahead, so every date built from it
		/// stays in the future for the whole run
		/// </summary>
		private static readonly DateTime later = DateTime.Now.AddDays(3);

		private void SaveTwo()
		{
			// Zeta is weekly and alpha complete and alarmed; by ordinal order the capital Z would
			// come first
			File.WriteAllText(DataFile, Saved(new Reminder("Zeta", "last\nline", later, false, true, false), new Reminder("alpha", "first", later.AddDays(1), true, false, true)));
		}

		[Fact]
		public void StartLoadsRemindersSortedAndSettings()
		{
			SaveTwo();
			File.WriteAllText(SettingsFile, "True\nbell.wav");
			Open();
			// alpha before Zeta shows the list sorted regardless of case
			Assert.Equal(new object[] { "alpha", "Zeta" }, Find<ComboBox>("cbReminders").Items.Cast<object>());
			Assert.True(Find<CheckBox>("cbCustomAlarm").Checked);
			Assert.Equal("bell.wav", Find<TextBox>("txtCustomAlarm").Text);
			Assert.Equal("True\nbell.wav", File.ReadAllText(SettingsFile));
			Assert.Empty(seen);
		}

		[Fact]
		public void StartWarnsOfBadDateAndGoesOn()
		{
			// six lines and a blank one, with the third not a date
			File.WriteAllText(DataFile, "Broken\ndesc\nnot a date\nFalse\nFalse\nFalse\n\n");
			Open();
			// the bad record raises a Read From File message, yet the window still shows
			Assert.StartsWith("Read From File|", seen[0]);
			Assert.True(window.Visible);
		}

		[Fact]
		public void AddListsSelectsAndSaves()
		{
			Open();
			Find<TextBox>("txtAddName").Text = "Dentist";
			Find<TextBox>("txtAddDesc").Text = "Bring card";
			Find<DateTimePicker>("dpAddDate").Value = later;
			Find<CheckBox>("cbAddWeekly").Checked = true;
			// expects the new reminder chosen, the view switched to tab 0 and a file holding only
			// it, alarm on although no alarm box was touched
			Find<Button>("btnAdd").PerformClick();
			Assert.Equal(new[] { "Add Event|Add was successful" }, seen);
			Assert.Equal("Dentist", Find<ComboBox>("cbReminders").Text);
			Assert.Equal(0, Find<TabControl>("tbBox").SelectedIndex);
			Assert.Equal(Saved(new Reminder("Dentist", "Bring card", later, false, true, true)), File.ReadAllText(DataFile));
		}

		[Fact]
		public void AddRefusesEmptyTakenNameAndPastDate()
		{
			SaveTwo();
			Open();
			// from the add tab, three clicks meet an empty name, then ZETA, which clashes with
			// Zeta whatever the case, then a date a minute past
			Find<TabControl>("tbBox").SelectedIndex = 1;
			Find<Button>("btnAdd").PerformClick();
			Find<TextBox>("txtAddName").Text = "ZETA";
			Find<DateTimePicker>("dpAddDate").Value = later;
			Find<Button>("btnAdd").PerformClick();
			Find<TextBox>("txtAddName").Text = "New";
			Find<DateTimePicker>("dpAddDate").Value = DateTime.Now.AddMinutes(-1);
			Find<Button>("btnAdd").PerformClick();
			Assert.Equal(new[] { "Invalid Name|Please insert a reminder name", "Invalid Name|Name already exists", "Invalid Date|Timer has already ended" }, seen);
			Assert.Equal(2, Find<ComboBox>("cbReminders").Items.Count);
		}

		[Fact]
		public void ViewFillsTheChosenReminder()
		{
			SaveTwo();
			Open();
			// index 1 is Zeta, since alpha sorts first
			Find<ComboBox>("cbReminders").SelectedIndex = 1;
			Assert.Equal("last\nline", Find<TextBox>("txtDesc").Text);
			// compared through ToString, which leaves out fractions of a second
			Assert.Equal(later.ToString(), Find<DateTimePicker>("dpDate").Value.ToString());
			Assert.False(Find<CheckBox>("cbComplete").Checked);
			Assert.True(Find<CheckBox>("cbWeekly").Checked);
			Assert.False(Find<CheckBox>("cbAlarm").Checked);
		}

		[Fact]
		public void EditStoresFieldsButNotAPastDate()
		{
			SaveTwo();
			Open();
			// with the list left as loaded, the edit goes to alpha, first in the list
			Find<TextBox>("txtDesc").Text = "changed";
			Find<CheckBox>("cbWeekly").Checked = true;
			Find<Button>("btnEdit").PerformClick();
			Find<TextBox>("txtDesc").Text = "too late";
			Find<DateTimePicker>("dpDate").Value = DateTime.Now.AddMinutes(-1);
			// the second edit has a past date and must store nothing, so alpha keeps changed and a
			// future date
			Find<Button>("btnEdit").PerformClick();
			Assert.Equal(new[] { "Edit Event|Edit was successful", "Invalid Date|Timer has already ended" }, seen);
			Reminder alpha = window.GetReminder("alpha");
			Assert.Equal("changed", alpha.GetDescription());
			Assert.True(alpha.IsWeekly());
			Assert.True(alpha.GetDate() > DateTime.Now);
			// alpha is written first, so only the start of the file is compared
			Assert.StartsWith(Saved(alpha), File.ReadAllText(DataFile));
		}

		[Fact]
		public void RemoveTakesTheChosenReminderOff()
		{
			SaveTwo();
			Open();
			// a typed name that matches no reminder gets the Unknown Event message
			Find<ComboBox>("cbReminders").Text = "Nobody";
			Find<Button>("btnRemove").PerformClick();
			Find<ComboBox>("cbReminders").SelectedIndex = 1;
			Find<Button>("btnRemove").PerformClick();
			Assert.Equal(new[] { "Unknown Event|The event you are trying to remove does not exist", "Remove Event|Remove was successful" }, seen);
			Assert.Equal(new object[] { "alpha" }, Find<ComboBox>("cbReminders").Items.Cast<object>());
			Assert.Equal(Saved(window.GetReminder("alpha")), File.ReadAllText(DataFile));
		}

		[Fact]
		public void EventsTabWithNoRemindersGoesBackToAdd()
		{
			Open();
			TabControl tabs = Find<TabControl>("tbBox");
			// with no reminders, choosing the events tab warns and falls back to the add tab at
			// index 1
			tabs.SelectedIndex = 0;
			Assert.Equal(new[] { "No Events|There are no events" }, seen);
			Assert.Equal(1, tabs.SelectedIndex);
		}

		[Fact]
		public void CloseHidesToTrayAndTrayShowsAgain()
		{
			SaveTwo();
			// a Temp.txt sits beside the files beforehand; the data file expected after closing
			// holds just the two reminders, sorted
			File.WriteAllText("\\Fenbevex\\RemindMe\\Temp.txt", "left from a failed save\n");
			Open();
			// Yes to the closing question hides the window instead of disposing it, and saves data
			// and default settings
			answer = DialogResult.Yes;
			window.Close();
			Assert.StartsWith("RemindMe Is Closing|", seen[0]);
			Assert.False(window.Visible);
			Assert.Equal(Saved(new Reminder("alpha", "first", later.AddDays(1), true, false, true), new Reminder("Zeta", "last\nline", later, false, true, false)), File.ReadAllText(DataFile));
			Assert.Equal("False\nDefault", File.ReadAllText(SettingsFile));
			// the tray handler is private and is called with null sender and arguments
			typeof(RemindMe).GetMethod("ntfyIcon_MouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, new object[] { null, null });
			Assert.True(window.Visible);
		}

		[Fact]
		public void CloseAnsweredNoCloses()
		{
			Open();
			// No lets the window dispose without writing a settings file
			answer = DialogResult.No;
			window.Close();
			Assert.True(window.IsDisposed);
			Assert.False(File.Exists(SettingsFile));
		}

		[Fact]
		public void CustomAlarmCopiesTheChosenWav()
		{
			// a file named .wav whose content is only RIFF, enough to check the copy
			string wav = Path.Combine(Environment.CurrentDirectory, "bell.wav");
			File.WriteAllText(wav, "RIFF");
			Open();
			Find<CheckBox>("cbCustomAlarm").Checked = true;
			TextBox box = Find<TextBox>("txtCustomAlarm");
			Assert.True(box.Enabled);
			Assert.True(File.Exists(SettingsFile));
			// the dialog timer types this path into the Open dialog, which has no msgbox_text and
			// so is recorded with empty text
			fileName = wav;
			// TextBox has no PerformClick, so its protected OnClick is invoked
			typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { EventArgs.Empty });
			Assert.Equal(new[] { "Open|" }, seen);
			Assert.Equal("RIFF", File.ReadAllText("\\Fenbevex\\RemindMe\\Sounds\\CustomAlarm.wav"));
			// the box shows only the file name, while the content lands in CustomAlarm.wav
			Assert.Equal("bell.wav", box.Text);
			Assert.Equal("True\nbell.wav", File.ReadAllText(SettingsFile));
		}

		[Fact]
		public void CustomAlarmRefusesMissingFileAndOtherFormat()
		{
			string text = Path.Combine(Environment.CurrentDirectory, "notes.txt");
			File.WriteAllText(text, "hi");
			File.WriteAllText("\\Fenbevex\\RemindMe\\Temp.txt", "left from a failed save\n");
			Open();
			Find<CheckBox>("cbCustomAlarm").Checked = true;
			Assert.Equal("False\nDefault", File.ReadAllText(SettingsFile));
			MethodInfo click = typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic);
			// fileName is still null here, so the dialog is cancelled and Missing File follows;
			// notes.txt then fails as not .WAV
			click.Invoke(Find<TextBox>("txtCustomAlarm"), new object[] { EventArgs.Empty });
			fileName = text;
			click.Invoke(Find<TextBox>("txtCustomAlarm"), new object[] { EventArgs.Empty });
			Assert.Equal(new[] { "Open|", "Missing File|File was not found", "Open|", "Invalid Format|Alarm must be of type .WAV" }, seen);
			Assert.False(File.Exists("\\Fenbevex\\RemindMe\\Sounds\\CustomAlarm.wav"));
		}

		[Fact]
		public void RunAtStartupCopiesAndDeletesTheShortcut()
		{
			// with the shortcut in both places the startup box opens checked; unchecking deletes
			// the copy at the root and checking copies it back
			File.WriteAllText("\\Programs\\Fenbevex\\RemindMe.lnk", "shortcut");
			File.WriteAllText("\\RemindMe.lnk", "shortcut");
			Open();
			CheckBox startup = Find<CheckBox>("cbStartup");
			Assert.True(startup.Checked);
			startup.Checked = false;
			Assert.False(File.Exists("\\RemindMe.lnk"));
			startup.Checked = true;
			Assert.Equal("shortcut", File.ReadAllText("\\RemindMe.lnk"));
		}
	}
}
