/*
 * Keeps a list of named reminders, each with a description, a date and complete, weekly and alarm
 * flags, and shows them in a two-tab window. A timer raises a looping sound and a message box once
 * an alarmed reminder's minute has passed. Reminders live in the events ArrayList: removal nulls a
 * slot, Sort compacts and orders the list, and RefreshList rebuilds the combo box from it, so
 * combo indices follow the sorted order. Adds, edits, removals and fired alarms save to Data.txt
 * through a temp file, and the custom-alarm choice goes to Settings.txt the same way. The Load
 * handler creates events, and the other handlers that use it rely on that.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Media;
using System.Windows.Forms;

namespace RemindMe
{
    public class RemindMe : Form
    {
        /// <summary>
        /// Install folder under the 32-bit Program Files folder: Files holds Data.txt and
        /// Settings.txt, Sounds holds the wav files, and Temp.txt is written at its root while
        /// saving.
        /// </summary>
        private string path = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + "\\Fenbevex\\RemindMe";
		/// <summary>
		/// The all-users Startup folder, where the run-at-startup shortcut is copied or deleted.
		/// </summary>
		private string startup = Environment.GetFolderPath(Environment.SpecialFolder.CommonStartup);
        /// <summary>
        /// Set in Load so the close, tray and resize handlers can hide and show the window; it
        /// refers to the last RemindMe that loaded.
        /// </summary>
        private static Form frmMe;
        /// <summary>
        /// Sorted after every RefreshList; it can hold null slots left by btnRemove_Click until the
        /// next Sort drops them.
        /// </summary>
        private ArrayList events;
		/// <summary>
		/// Rebuilt by WriteSettingsFile each time settings are saved, so it follows the
		/// custom-alarm checkbox.
		/// </summary>
		private SoundPlayer alarmSound;
        private Label lblDate;
        private DateTimePicker dpDate;
        private Label lblDescription;
        private TextBox txtDesc;
        private Button btnEdit;
        private Button btnRemove;
        private CheckBox cbComplete;
        private CheckBox cbWeekly;
        private ComboBox cbReminders;
        private Label lblEvents;
        private TabControl tbBox;
        private TabPage tbEvents;
        private TabPage tbAdd;
        private Label lblAddName;
        private Label lblAddDate;
        private CheckBox cbAddWeekly;
        private TextBox txtAddName;
        private CheckBox cbAddComplete;
        private DateTimePicker dpAddDate;
        private Label lblAddDesc;
        private TextBox txtAddDesc;
        private Button btnAdd;
        private CheckBox cbAlarm;
        private CheckBox cbAddAlarm;
        private Timer tmrAlarm;
        private NotifyIcon ntfyIcon;
        private System.ComponentModel.IContainer components = null;
        private TextBox txtCustomAlarm;
        private CheckBox cbCustomAlarm;
        private OpenFileDialog ofdAlarm;
        private CheckBox cbStartup;
		
		//initialize everything
        public RemindMe()
        {
            InitializeComponent();
        }
		
		//gets events from file and refreshes the list
		//also loads base window
        private void RemindMe_Load(object sender, EventArgs e)
        {
            frmMe = this;
            events = new ArrayList();
            // Day first, then month, then a twelve-hour time with AM or PM.
            dpDate.CustomFormat = "dd/MM/yyyy   hh:mm tt";
            dpAddDate.CustomFormat = "dd/MM/yyyy   hh:mm tt";
            // ReadFromFile adds each stored record through AddReminderToList, which sorts and
            // refreshes once per record; the RefreshList below then selects the first reminder, or
            // switches to the Add tab when there are none.
            ReadFromFile();
            RefreshList();
			// ReadFromFile has already set this checkbox from Settings.txt. Turning it on fires
			// cbCustomAlarm_CheckedChanged, which writes settings and builds alarmSound itself.
			if (!cbCustomAlarm.Checked)
			{
	            alarmSound = new SoundPlayer(path + "\\Sounds\\Alarm.wav");				
			} else { 
	            alarmSound = new SoundPlayer(path + "\\Sounds\\CustomAlarm.wav");
			}
			// When the shortcut is missing, this unchecks the box, which starts out checked, and
			// cbStartup_CheckedChanged then finds nothing to delete.
			cbStartup.Checked = File.Exists(startup + "\\RemindMe.lnk");
        }
		
		//intercepts form closing and prompts user if want to continue close
		//if close, goes to tray, allowing alarms to still go into effect
        private void RemindMe_Close(object sender, FormClosingEventArgs e)
        {
			// Yes keeps the form alive but hidden, so tmrAlarm keeps ticking. No lets the form
			// close, and no save happens in that case.
			DialogResult result = MessageBox.Show("Would you like to close to notifications area?\nIf you close you will not be alerted about events", "RemindMe Is Closing", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (result == DialogResult.Yes)
			{
				e.Cancel = true;
				frmMe.Hide();
				ntfyIcon.Visible = true;	
				WriteToFile();
				WriteSettingsFile();
			}
        }
		
		//inserts data into controls
		//based on selected event
        private void cbReminders_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This handler also runs when RefreshList or AddReminderToList sets the selection, so
            // the Events tab refills after every refresh.
            String name = cbReminders.Text;
            Reminder reminder = GetReminder(name);
            txtDesc.Text = reminder.GetDescription();
            dpDate.Value = reminder.GetDate();
            cbComplete.Checked = reminder.IsComplete();
            cbWeekly.Checked = reminder.IsWeekly();
			cbAlarm.Checked = reminder.IsAlarm();
        }
		
		//gets data
		//validates and creates new reminders
		//refreshes GUI
        private void btnAdd_Click(object sender, EventArgs e)
        {
            String name = txtAddName.Text.Trim();
            String description = txtAddDesc.Text.Trim();
            DateTime date = dpAddDate.Value;
            bool complete = cbAddComplete.Checked;
            bool weekly = cbAddWeekly.Checked;
			bool alarm = cbAddAlarm.Checked;
            Reminder newReminder;
            // Checks run in order, and the first one that fails shows its message and adds
            // nothing. Names are unique without regard to case, so "Gym" and "GYM" collide.
            if (name.Length <= 0)
            {
                MessageBox.Show("Please insert a reminder name", "Invalid Name", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (name.Length > 50)
            {
                MessageBox.Show("Max name size is 25 characters", "Invalid Name", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (GetReminder(name) != null)
            {
                MessageBox.Show("Name already exists", "Invalid Name", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (description.Length > 1000)
            {
                MessageBox.Show("Max description length is 1000 characters", "Invalid Description", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (date < DateTime.Now)
            {
                MessageBox.Show("Timer has already ended", "Invalid Date", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                newReminder = new Reminder(name, description, date, complete, weekly, alarm);
                // Clearing runs before the add. It also blanks the Events tab, which
                // AddReminderToList refills by selecting the new name.
                clearDataFields();
                AddReminderToList(newReminder);
                // Switching to the Events tab passes tbBox_SelectedIndexChanged because the list
                // now has at least one entry.
                tbBox.SelectedIndex = 0;
                WriteToFile();
                MessageBox.Show("Add was successful", "Add Event", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
		
		//gets data
		//validates and edits selected reminder
		//refreshes GUI
        private void btnEdit_Click(object sender, EventArgs e)
        {
            int index = cbReminders.SelectedIndex;
            String name = cbReminders.Text;
            String description = txtDesc.Text.Trim();
            DateTime date = dpDate.Value;
            bool complete = cbComplete.Checked;
            bool weekly = cbWeekly.Checked;
			bool alarm = cbAlarm.Checked;
            Reminder reminder;
            // The name cannot be edited; it picks the reminder. Items.IndexOf matches the stored
            // name exactly, with case, while GetReminder ignores case.
            if (cbReminders.Items.IndexOf(name) < 0)
            {
                MessageBox.Show("The event you are trying to edit does not exist", "Unknown Event", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (description.Length > 1000)
            {
                MessageBox.Show("Max description length is 1000 characters", "Invalid Description", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (date < DateTime.Now)
            {
                MessageBox.Show("Timer has already ended", "Invalid Date", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                reminder = GetReminder(name);
                reminder.SetDescription(description);
                reminder.SetDate(date);
                reminder.SetComplete(complete);
                reminder.SetWeekly(weekly);
				reminder.SetAlarm(alarm);
                // The index was taken before the sort, so after a date change the selection is
                // restored by position, not by name.
                RefreshList(index);
                WriteToFile();
                MessageBox.Show("Edit was successful", "Edit Event", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
		
		//gets selected reminder name
		//removes the reminder from the list
		//refreshes GUI
		//clears data from data controls
		//alerts user of successful event
        private void btnRemove_Click(object sender, EventArgs e)
        {
            String name = cbReminders.Text;
            if (GetReminder(name) == null)
            {
                MessageBox.Show("The event you are trying to remove does not exist", "Unknown Event", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Only the first case-insensitive match is nulled. The slot stays in place, and the
            // Sort inside RefreshList drops it.
            for (int x = 0; x < events.Count; x++)
            {
                Reminder reminder = (Reminder)events[x];
                if (reminder != null && reminder.GetName().ToUpper().Equals(name.ToUpper()))
                {
                    events[x] = null;
                    break;
                }
            }
            clearDataFields();
            RefreshList();
            WriteToFile();
            MessageBox.Show("Remove was successful", "Remove Event", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
		
		//checks to make sure you cant add an 
		//event that wont show up
        private void tbBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = tbBox.SelectedIndex;
            if (index == 0)
            {
                // Keeps the Events tab closed while the list is empty and sends the user back to
                // the Add tab.
                if (cbReminders.Items.Count <= 0)
                {
                    tbBox.SelectedIndex = 1;
                    MessageBox.Show("There are no events", "No Events", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
		
		//checks every 5 secs if the time has passed
		//plays noticeable alarm if on
		//displays alarm
        private void tmrAlarm_Tick(object sender, EventArgs e)
        {
            for (int x = 0; x < events.Count; x++)
            {
                Reminder reminder = (Reminder)events[x];
                if (reminder != null)
                {
					DateTime alarmDate = reminder.GetDate();
					// Drops seconds and milliseconds so the alarm fires from the start of its
					// minute. For example, 15:30:45 becomes 15:30:00 and fires on the first tick
					// after 15:30:00, not 45 seconds later.
					alarmDate = alarmDate.AddSeconds(-alarmDate.Second);
					alarmDate = alarmDate.AddMilliseconds(-alarmDate.Millisecond);
                    if (alarmDate < DateTime.Now && reminder.IsAlarm())
                    {
                        // Both flags change before the modal box opens. A tick that runs while the
                        // box is showing then skips this reminder, so it fires only once, and
                        // WriteToFile below saves the change.
                        reminder.SetComplete(true);
						reminder.SetAlarm(false);
						String ampm = " AM";
						String hours = FormatNumber(alarmDate.Hour.ToString(), 2);
						String minutes = FormatNumber(alarmDate.Minute.ToString(), 2);
						// Twelve-hour conversion: hour 0 shows as 12 AM, 9 as 09 AM, 12 as 12 PM
						// and 15 as 03 PM.
						int h = alarmDate.Hour;
						if(h >= 12){
							if (h > 12) h -= 12;
							hours = FormatNumber(h.ToString(), 2);
							ampm = " PM";
						} else if (h == 0){
							hours = "12";
						}
						// The sound loops until MessageBox.Show returns, because the box is modal.
						alarmSound.PlayLooping();
                        DialogResult result = MessageBox.Show(reminder.GetName() + " - \n" + reminder.GetDescription() + "\n\n" + hours + ":" + minutes + ampm, "RemindMe", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						if (result == DialogResult.OK)
						{
							alarmSound.Stop();
						}
                        // Refreshes only when the fired reminder is the one on display, so its
                        // Complete and Alarm boxes show the new values.
                        if (cbReminders.Text.ToUpper() == reminder.GetName().ToUpper())
                        {
                            int index = cbReminders.SelectedIndex;
                            RefreshList(index);
                        }
                        WriteToFile();
                    }
                }
            }
        }
		
		//adds newly created event to array, then to combo box
		//selects the event in the combo box
        public void AddReminderToList(Reminder rem)
        {
            events.Add(rem);
            RefreshList();
            // Selecting by name fires cbReminders_SelectedIndexChanged, which fills the Events tab
            // with the new reminder.
            cbReminders.SelectedItem = rem.GetName();
        }
		
		//goes through array comparring names
		//returns if found
        public Reminder GetReminder(String name)
        {
            // The match ignores case through ToUpper and skips null slots. It returns null when no
            // name matches.
            for (int x = 0; x < events.Count; x++)
            {
                Reminder currentRem = (Reminder)events[x];
                if (currentRem != null && currentRem.GetName().ToUpper().Equals(name.ToUpper()))
                {
                    return currentRem;
                }
            }
            return null;
        }
		
		//sorts the array
		//clears combo box
		//inserts and selects first item if events exist:
    	//else, changes the tab to create new event
        public void RefreshList()
        {
            // Sort returns a new list with no nulls, so this also compacts out removed reminders.
            events = Sort(events);
            cbReminders.Items.Clear();
            for (int x = 0; x < events.Count; x++)
            {
                Reminder reminder = (Reminder)events[x];
                if (reminder != null)
                {
                    cbReminders.Items.Add(reminder.GetName());
                }
            }
            if (cbReminders.Items.Count > 0)
            {
                // Setting SelectedIndex fires cbReminders_SelectedIndexChanged, which loads the
                // first reminder's data.
                cbReminders.SelectedIndex = 0;
            }
			else
			{
				tbBox.SelectedIndex = 1;
			}
        }
		
		//sorts the array
		//clears combo box
		//inserts and selects given index if events exist:
    	//else, changes the tab to create new event
        public void RefreshList(int index)
        {
            // Same rebuild as RefreshList(), except the selection goes to the given index. It must
            // lie between -1 and the new item count minus one.
            events = Sort(events);
            cbReminders.Items.Clear();
            for (int x = 0; x < events.Count; x++)
            {
                Reminder reminder = (Reminder)events[x];
                if (reminder != null)
                {
                    cbReminders.Items.Add(reminder.GetName());
                }
            }
			if (cbReminders.Items.Count > 0)
			{
            	cbReminders.SelectedIndex = index;
			}
			else
			{
				tbBox.SelectedIndex = 1;
			}
        }
		
		//removes specified item from combo box
        public void RemoveReminderFromList(String name)
        {
            // This changes only the combo box; the events list is left as it is.
            cbReminders.Items.Remove(name);
        }
		
		//clears combo box
        public void ClearList()
        {
            // Removes items from the end so the remaining indices stay valid while it loops.
            for (int x = cbReminders.Items.Count - 1; x >= 0; x--)
            {
                cbReminders.Items.RemoveAt(x);
            }
        }
		
		//clears data controls
        public void clearDataFields()
        {
            // Resets both tabs: the date pickers go back to the current time and the flags are
            // unchecked.
            cbReminders.Text = "";
            txtDesc.Text = "";
            dpDate.Value = DateTime.Now;
            cbComplete.Checked = false;
            cbWeekly.Checked = false;
			cbAlarm.Checked = false;
            txtAddName.Text = "";
            txtAddDesc.Text = "";
            dpAddDate.Value = DateTime.Now;
            cbAddComplete.Checked = false;
            cbAddWeekly.Checked = false;
			cbAddAlarm.Checked = false;
        }
		
		///<summary>
		///adds zeros to the number until it meets the size
		///</summary>.
        public string FormatNumber(String num, int size)
        {
            // Pads with zeros one at a time through recursion. ("7", 2) gives "07", and a longer
            // string such as ("123", 2) is returned unchanged.
            if (num.Length < size)
            {
                return FormatNumber("0" + num, size);
            }
            else
            {
                return num;
            }
        }
		
		///<summary>
		///bubble sorts given array byetting the size of the array
		///creates a new array of that size
		///goes through first loop, sorting the array
		///<summary>
		///returns the sorted arraylist
        public ArrayList Sort(ArrayList events)
        {
            // The parameter hides the field. Nulls are counted first so the array holds only real
            // reminders.
            int counter = 0;
            foreach (Reminder reminder in events)
            {
                if (reminder != null)
                {
                    counter++;
                }
            }
            Reminder[] eventsArray = new Reminder[counter];

            counter = 0;
            for (int x = 0; x < events.Count; x++)
            {
                if (events[x] != null)
                {
                    eventsArray[counter] = (Reminder)events[x];
                    counter++;
                }
            }

            // Exchange sort: after pass x, slot x holds the lowest of the rest by
            // Reminder.CompareTo. Only a result of exactly 1 causes a swap.
            for (int x = 0; x < counter; x++)
            {
                for (int y = x + 1; y < counter; y++)
                {
                    if (eventsArray[x].CompareTo(eventsArray[y]) == 1)
                    {
                        Reminder temp = eventsArray[x];
                        eventsArray[x] = eventsArray[y];
                        eventsArray[y] = temp;
                    }
                }
            }

            // Returns a new list, and callers assign it back to events.
            ArrayList newEvents = new ArrayList();
            foreach (Reminder reminder in eventsArray)
            {
                newEvents.Add(reminder);
            }

            return newEvents;
        }
		
		///<summary>
		///reads reminders to file, if the file exists.
		///<summary>
		///reads settings to file, if the file exists.
        public void ReadFromFile()
        {
            try
            {
                if (File.Exists(path + "\\Files\\Data.txt"))
                {
                    String[] text = File.ReadAllLines(path + "\\Files\\Data.txt");

                    // Data.txt holds records of seven lines: name, description, date, complete,
                    // weekly and alarm. The seventh line is skipped. A short final record throws,
                    // the catch below reports it, and the reminders read before it stay.
                    for (int x = 0; x < text.Length; x += 7)
                    {
                        String name = text[x];
                        // Puts back the line breaks that were stored as placeholders so each
                        // description fits on one file line.
                        String description = text[x + 1].Replace("{NEW_BREAK}", "\n").Replace("{NEW_LINE}", "\r");
                        DateTime date = Convert.ToDateTime(text[x + 2]);
                        bool complete = Convert.ToBoolean(text[x + 3]);
                        bool weekly = Convert.ToBoolean(text[x + 4]);
                        bool alarm = Convert.ToBoolean(text[x + 5]);
                        Reminder newRem = new Reminder(name, description, date, complete, weekly, alarm);
                        AddReminderToList(newRem);
                    }
                }
				if (File.Exists(path + "\\Files\\Settings.txt"))
				{
					String[] text = File.ReadAllLines(path + "\\Files\\Settings.txt");
					
					// The first line says whether a custom alarm is in use, and the second holds
					// the file name that is only shown in txtCustomAlarm. Checking the box here
					// fires cbCustomAlarm_CheckedChanged.
					if (Convert.ToBoolean(text[0]) && text.Length > 1)
					{
						txtCustomAlarm.Text = text[1];
						cbCustomAlarm.Checked = true;
					} else
					{
						cbCustomAlarm.Checked = false;
						txtCustomAlarm.Text = "Default";
					}
				}
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error reading from file: " + ex.Message, "Read From File", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
		
		///<summary>
		///holds format of each reminder
		///<summary>
		///puts all the data into a temp file
		///deletes the data from file
		///moves the temp file to the file
        public void WriteToFile()
        {
            try
            {
                if (!Directory.Exists(path + "\\Files"))
                {
                    Directory.CreateDirectory(path + "\\Files");
                }
                // Starts each save from an empty temp file, because reminders are appended to it
                // one at a time.
                File.Delete(path + "\\Temp.txt");
                for (int x = 0; x < events.Count; x++)
                {
                    Reminder reminder = (Reminder)events[x];
                    if (reminder != null)
                    {
						File.AppendAllText(path + "\\Temp.txt", reminder.ToString());
                    }
                }
				if (File.Exists(path + "\\Files\\Data.txt"))
				{
					File.Delete(path + "\\Files\\Data.txt");
				}
				// With no reminders, no temp file is created, so Data.txt is simply deleted, and
				// ReadFromFile treats a missing file as an empty list.
				if (File.Exists(path + "\\Temp.txt"))
				{
	                // The old Data.txt is deleted first because File.Move throws when the
	                // destination exists.
	                File.Move(path + "\\Temp.txt", path + "\\Files\\Data.txt");
					File.Delete(path + "\\Temp.txt");
				}
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error writing to file: " + ex.Message, "Write To File", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
		
		///<summary>
		///puts all the data into a temp file
		///deletes the data from file
		///moves the temp file to the file
		///<summary>
		///sets the alarm based on if it was replaced with default or not
        public void WriteSettingsFile()
        {
            try
            {
                if (!Directory.Exists(path + "\\Files"))
                {
                    Directory.CreateDirectory(path + "\\Files");
                }
                // The text "Default", in any case, counts as no custom alarm.
                if (cbCustomAlarm.Checked && !txtCustomAlarm.Text.ToUpper().Equals("DEFAULT"))
				{
					File.WriteAllText(path + "\\Temp.txt", "True\n" + txtCustomAlarm.Text);
					// The player always points at the fixed CustomAlarm.wav copy made by
					// txtCustomAlarm_Click; the stored name is only for display.
					alarmSound = new SoundPlayer(path + "\\Sounds\\CustomAlarm.wav");
				} else {
					File.WriteAllText(path + "\\Temp.txt", "False\nDefault");
					alarmSound = new SoundPlayer(path + "\\Sounds\\Alarm.wav");
				}
				if (File.Exists(path + "\\Files\\Settings.txt"))
				{
					File.Delete(path + "\\Files\\Settings.txt");
				}
				if (File.Exists(path + "\\Temp.txt"))
				{
	                File.Move(path + "\\Temp.txt", path + "\\Files\\Settings.txt");
					File.Delete(path + "\\Temp.txt");
				}
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error writing to file: " + ex.Message, "Write To File", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
		
		//minimized hides window and puts it in the tray, enabling alarms
		//otherwise, exits the tray
        private void RemindMe_Resize(object sender, EventArgs e)
        {
            // Minimizing hides the window and shows the tray icon. Restoring through
            // ntfyIcon_MouseDoubleClick sets the state to Normal, which runs this handler again
            // and hides the icon.
            if (WindowState == FormWindowState.Minimized)
			{
				frmMe.Hide();
				ntfyIcon.Visible = true;
			} else{
				ntfyIcon.Visible = false;
			}
        }
		
		//shows the window and focuses it
        private void ntfyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
			// Show comes before the state change so the hidden window reappears restored rather
			// than minimized.
			frmMe.Show();
			frmMe.WindowState = FormWindowState.Normal;
			frmMe.Focus();
        }
		
		//enables control if checked
		//writes data to file
		private void cbCustomAlarm_CheckedChanged(object sender, EventArgs e)
        {
			// Unchecking saves "False" and switches back to Alarm.wav, but it leaves
			// txtCustomAlarm's text unchanged.
			txtCustomAlarm.Enabled = cbCustomAlarm.Checked;
			WriteSettingsFile();
        }
		
		//opens file dialog on click
		//ensures file exists and is a wav alarm
		//replaces default alarm with new one
		//changes text to newly imported file
		private void txtCustomAlarm_Click(object sender, EventArgs e)
        {
			// The dialog result is not checked. After a cancel, FileName keeps its previous value
			// and goes through the checks below.
			ofdAlarm.ShowDialog();
			// This local path is the chosen file, while this.path is the install folder.
			String path = ofdAlarm.FileName;
			if (File.Exists(path)){
				if (Path.GetExtension(path).ToUpper().Equals(".WAV")){
					String name = Path.GetFileName(path);
	                if (File.Exists(this.path + "\\Sounds\\CustomAlarm.wav"))
					{
						// The old copy is deleted first because File.Copy without overwrite throws
						// when the target exists.
						File.Delete(this.path + "\\Sounds\\CustomAlarm.wav");
					}
					File.Copy(path, this.path + "\\Sounds\\CustomAlarm.wav");
					txtCustomAlarm.Text = name;
					WriteSettingsFile();
				} else {
					MessageBox.Show("Alarm must be of type .WAV", "Invalid Format", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			} else {
				MessageBox.Show("File was not found", "Missing File", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
        }
		
		//adds or removes shortcut in startup folder
		private void cbStartup_CheckedChanged(object sender, EventArgs e)
        {	
			bool start = cbStartup.Checked;
			if (start)
			{
				// Copies the existing Start Menu shortcut. If that shortcut is missing, nothing is
				// created, but the box stays checked.
				if (!File.Exists(startup + "\\RemindMe.lnk"))
				{
					String shortcut = Environment.GetFolderPath(Environment.SpecialFolder.CommonStartMenu) + "\\Programs\\Fenbevex\\RemindMe.lnk";
					if (File.Exists(shortcut))
					{
	                    File.Copy(shortcut, startup + "\\RemindMe.lnk");
					}
				}
			} else {
				if (File.Exists(startup + "\\RemindMe.lnk")){
					File.Delete(startup + "\\RemindMe.lnk");
				}
			}
        }
        protected override void Dispose(bool disposing)
        {
            // components owns tmrAlarm and ntfyIcon, so disposing it stops the timer and removes
            // the tray icon.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires every handler in this class. tmrAlarm starts enabled with
        /// a 5000 ms interval, the text boxes cap names at 50 characters and descriptions at 1000,
        /// cbAddAlarm and cbStartup start checked, and the window has a fixed size.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemindMe));
			this.lblDate = new System.Windows.Forms.Label();
			this.dpDate = new System.Windows.Forms.DateTimePicker();
			this.lblDescription = new System.Windows.Forms.Label();
			this.txtDesc = new System.Windows.Forms.TextBox();
			this.btnEdit = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.cbComplete = new System.Windows.Forms.CheckBox();
			this.cbWeekly = new System.Windows.Forms.CheckBox();
			this.cbReminders = new System.Windows.Forms.ComboBox();
			this.lblEvents = new System.Windows.Forms.Label();
			this.tbBox = new System.Windows.Forms.TabControl();
			this.tbEvents = new System.Windows.Forms.TabPage();
			this.cbAlarm = new System.Windows.Forms.CheckBox();
			this.tbAdd = new System.Windows.Forms.TabPage();
			this.cbAddAlarm = new System.Windows.Forms.CheckBox();
			this.lblAddName = new System.Windows.Forms.Label();
			this.lblAddDate = new System.Windows.Forms.Label();
			this.cbAddWeekly = new System.Windows.Forms.CheckBox();
			this.txtAddName = new System.Windows.Forms.TextBox();
			this.cbAddComplete = new System.Windows.Forms.CheckBox();
			this.dpAddDate = new System.Windows.Forms.DateTimePicker();
			this.lblAddDesc = new System.Windows.Forms.Label();
			this.txtAddDesc = new System.Windows.Forms.TextBox();
			this.btnAdd = new System.Windows.Forms.Button();
			this.tmrAlarm = new System.Windows.Forms.Timer(this.components);
			this.ntfyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.txtCustomAlarm = new System.Windows.Forms.TextBox();
			this.cbCustomAlarm = new System.Windows.Forms.CheckBox();
			this.ofdAlarm = new System.Windows.Forms.OpenFileDialog();
			this.cbStartup = new System.Windows.Forms.CheckBox();
			this.tbBox.SuspendLayout();
			this.tbEvents.SuspendLayout();
			this.tbAdd.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblDate
			// 
			this.lblDate.AutoSize = true;
			this.lblDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDate.Location = new System.Drawing.Point(3, 189);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new System.Drawing.Size(47, 17);
			this.lblDate.TabIndex = 2;
			this.lblDate.Text = "Date:";
			// 
			// dpDate
			// 
			this.dpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dpDate.Location = new System.Drawing.Point(6, 209);
			this.dpDate.MinDate = new System.DateTime(2014, 1, 24, 0, 0, 0, 0);
			this.dpDate.Name = "dpDate";
			this.dpDate.Size = new System.Drawing.Size(359, 20);
			this.dpDate.TabIndex = 2;
			// 
			// lblDescription
			// 
			this.lblDescription.AutoSize = true;
			this.lblDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDescription.Location = new System.Drawing.Point(3, 80);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(95, 17);
			this.lblDescription.TabIndex = 9;
			this.lblDescription.Text = "Description:";
			// 
			// txtDesc
			// 
			this.txtDesc.Location = new System.Drawing.Point(6, 100);
			this.txtDesc.MaxLength = 1000;
			this.txtDesc.Multiline = true;
			this.txtDesc.Name = "txtDesc";
			this.txtDesc.Size = new System.Drawing.Size(359, 86);
			this.txtDesc.TabIndex = 1;
			// 
			// btnEdit
			// 
			this.btnEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnEdit.Location = new System.Drawing.Point(3, 354);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(175, 35);
			this.btnEdit.TabIndex = 6;
			this.btnEdit.Text = "&Edit";
			this.btnEdit.UseVisualStyleBackColor = true;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnRemove.Location = new System.Drawing.Point(190, 354);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(175, 35);
			this.btnRemove.TabIndex = 7;
			this.btnRemove.Text = "&Remove";
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// cbComplete
			// 
			this.cbComplete.AutoSize = true;
			this.cbComplete.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbComplete.Location = new System.Drawing.Point(6, 245);
			this.cbComplete.Name = "cbComplete";
			this.cbComplete.Size = new System.Drawing.Size(94, 21);
			this.cbComplete.TabIndex = 3;
			this.cbComplete.Text = "Complete";
			this.cbComplete.UseVisualStyleBackColor = true;
			// 
			// cbWeekly
			// 
			this.cbWeekly.AutoSize = true;
			this.cbWeekly.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbWeekly.Location = new System.Drawing.Point(6, 272);
			this.cbWeekly.Name = "cbWeekly";
			this.cbWeekly.Size = new System.Drawing.Size(79, 21);
			this.cbWeekly.TabIndex = 4;
			this.cbWeekly.Text = "Weekly";
			this.cbWeekly.UseVisualStyleBackColor = true;
			// 
			// cbReminders
			// 
			this.cbReminders.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cbReminders.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbReminders.FormattingEnabled = true;
			this.cbReminders.Location = new System.Drawing.Point(6, 33);
			this.cbReminders.Name = "cbReminders";
			this.cbReminders.Size = new System.Drawing.Size(359, 24);
			this.cbReminders.TabIndex = 0;
			this.cbReminders.SelectedIndexChanged += new System.EventHandler(this.cbReminders_SelectedIndexChanged);
			// 
			// lblEvents
			// 
			this.lblEvents.AutoSize = true;
			this.lblEvents.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblEvents.Location = new System.Drawing.Point(3, 13);
			this.lblEvents.Name = "lblEvents";
			this.lblEvents.Size = new System.Drawing.Size(57, 17);
			this.lblEvents.TabIndex = 101;
			this.lblEvents.Text = "Events";
			// 
			// tbBox
			// 
			this.tbBox.Controls.Add(this.tbEvents);
			this.tbBox.Controls.Add(this.tbAdd);
			this.tbBox.Location = new System.Drawing.Point(12, 54);
			this.tbBox.Name = "tbBox";
			this.tbBox.SelectedIndex = 0;
			this.tbBox.Size = new System.Drawing.Size(379, 421);
			this.tbBox.TabIndex = 102;
			this.tbBox.SelectedIndexChanged += new System.EventHandler(this.tbBox_SelectedIndexChanged);
			// 
			// tbEvents
			// 
			this.tbEvents.Controls.Add(this.cbAlarm);
			this.tbEvents.Controls.Add(this.cbReminders);
			this.tbEvents.Controls.Add(this.lblEvents);
			this.tbEvents.Controls.Add(this.lblDate);
			this.tbEvents.Controls.Add(this.cbWeekly);
			this.tbEvents.Controls.Add(this.cbComplete);
			this.tbEvents.Controls.Add(this.dpDate);
			this.tbEvents.Controls.Add(this.btnRemove);
			this.tbEvents.Controls.Add(this.lblDescription);
			this.tbEvents.Controls.Add(this.btnEdit);
			this.tbEvents.Controls.Add(this.txtDesc);
			this.tbEvents.Location = new System.Drawing.Point(4, 22);
			this.tbEvents.Name = "tbEvents";
			this.tbEvents.Padding = new System.Windows.Forms.Padding(3);
			this.tbEvents.Size = new System.Drawing.Size(371, 395);
			this.tbEvents.TabIndex = 0;
			this.tbEvents.Text = "Events";
			this.tbEvents.UseVisualStyleBackColor = true;
			// 
			// cbAlarm
			// 
			this.cbAlarm.AutoSize = true;
			this.cbAlarm.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbAlarm.Location = new System.Drawing.Point(6, 299);
			this.cbAlarm.Name = "cbAlarm";
			this.cbAlarm.Size = new System.Drawing.Size(68, 21);
			this.cbAlarm.TabIndex = 5;
			this.cbAlarm.Text = "Alarm";
			this.cbAlarm.UseVisualStyleBackColor = true;
			// 
			// tbAdd
			// 
			this.tbAdd.Controls.Add(this.cbAddAlarm);
			this.tbAdd.Controls.Add(this.lblAddName);
			this.tbAdd.Controls.Add(this.lblAddDate);
			this.tbAdd.Controls.Add(this.cbAddWeekly);
			this.tbAdd.Controls.Add(this.txtAddName);
			this.tbAdd.Controls.Add(this.cbAddComplete);
			this.tbAdd.Controls.Add(this.dpAddDate);
			this.tbAdd.Controls.Add(this.lblAddDesc);
			this.tbAdd.Controls.Add(this.txtAddDesc);
			this.tbAdd.Controls.Add(this.btnAdd);
			this.tbAdd.Location = new System.Drawing.Point(4, 22);
			this.tbAdd.Name = "tbAdd";
			this.tbAdd.Padding = new System.Windows.Forms.Padding(3);
			this.tbAdd.Size = new System.Drawing.Size(371, 395);
			this.tbAdd.TabIndex = 1;
			this.tbAdd.Text = "Add";
			this.tbAdd.UseVisualStyleBackColor = true;
			// 
			// cbAddAlarm
			// 
			this.cbAddAlarm.AutoSize = true;
			this.cbAddAlarm.Checked = true;
			this.cbAddAlarm.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbAddAlarm.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbAddAlarm.Location = new System.Drawing.Point(6, 299);
			this.cbAddAlarm.Name = "cbAddAlarm";
			this.cbAddAlarm.Size = new System.Drawing.Size(68, 21);
			this.cbAddAlarm.TabIndex = 5;
			this.cbAddAlarm.Text = "Alarm";
			this.cbAddAlarm.UseVisualStyleBackColor = true;
			// 
			// lblAddName
			// 
			this.lblAddName.AutoSize = true;
			this.lblAddName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAddName.Location = new System.Drawing.Point(3, 13);
			this.lblAddName.Name = "lblAddName";
			this.lblAddName.Size = new System.Drawing.Size(54, 17);
			this.lblAddName.TabIndex = 11;
			this.lblAddName.Text = "Name:";
			// 
			// lblAddDate
			// 
			this.lblAddDate.AutoSize = true;
			this.lblAddDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAddDate.Location = new System.Drawing.Point(3, 189);
			this.lblAddDate.Name = "lblAddDate";
			this.lblAddDate.Size = new System.Drawing.Size(47, 17);
			this.lblAddDate.TabIndex = 13;
			this.lblAddDate.Text = "Date:";
			// 
			// cbAddWeekly
			// 
			this.cbAddWeekly.AutoSize = true;
			this.cbAddWeekly.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbAddWeekly.Location = new System.Drawing.Point(6, 272);
			this.cbAddWeekly.Name = "cbAddWeekly";
			this.cbAddWeekly.Size = new System.Drawing.Size(79, 21);
			this.cbAddWeekly.TabIndex = 4;
			this.cbAddWeekly.Text = "Weekly";
			this.cbAddWeekly.UseVisualStyleBackColor = true;
			// 
			// txtAddName
			// 
			this.txtAddName.Location = new System.Drawing.Point(6, 33);
			this.txtAddName.MaxLength = 50;
			this.txtAddName.Name = "txtAddName";
			this.txtAddName.Size = new System.Drawing.Size(359, 20);
			this.txtAddName.TabIndex = 0;
			// 
			// cbAddComplete
			// 
			this.cbAddComplete.AutoSize = true;
			this.cbAddComplete.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbAddComplete.Location = new System.Drawing.Point(6, 245);
			this.cbAddComplete.Name = "cbAddComplete";
			this.cbAddComplete.Size = new System.Drawing.Size(94, 21);
			this.cbAddComplete.TabIndex = 3;
			this.cbAddComplete.Text = "Complete";
			this.cbAddComplete.UseVisualStyleBackColor = true;
			// 
			// dpAddDate
			// 
			this.dpAddDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dpAddDate.Location = new System.Drawing.Point(6, 209);
			this.dpAddDate.MinDate = new System.DateTime(2014, 1, 24, 0, 0, 0, 0);
			this.dpAddDate.Name = "dpAddDate";
			this.dpAddDate.Size = new System.Drawing.Size(359, 20);
			this.dpAddDate.TabIndex = 2;
			// 
			// lblAddDesc
			// 
			this.lblAddDesc.AutoSize = true;
			this.lblAddDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAddDesc.Location = new System.Drawing.Point(3, 80);
			this.lblAddDesc.Name = "lblAddDesc";
			this.lblAddDesc.Size = new System.Drawing.Size(95, 17);
			this.lblAddDesc.TabIndex = 18;
			this.lblAddDesc.Text = "Description:";
			// 
			// txtAddDesc
			// 
			this.txtAddDesc.Location = new System.Drawing.Point(6, 100);
			this.txtAddDesc.MaxLength = 1000;
			this.txtAddDesc.Multiline = true;
			this.txtAddDesc.Name = "txtAddDesc";
			this.txtAddDesc.Size = new System.Drawing.Size(359, 86);
			this.txtAddDesc.TabIndex = 1;
			// 
			// btnAdd
			// 
			this.btnAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnAdd.Location = new System.Drawing.Point(97, 354);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(175, 35);
			this.btnAdd.TabIndex = 6;
			this.btnAdd.Text = "&Add";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// tmrAlarm
			// 
			this.tmrAlarm.Enabled = true;
			this.tmrAlarm.Interval = 5000;
			this.tmrAlarm.Tick += new System.EventHandler(this.tmrAlarm_Tick);
			// 
			// ntfyIcon
			// 
			this.ntfyIcon.BalloonTipText = "Exit";
			this.ntfyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("ntfyIcon.Icon")));
			this.ntfyIcon.Text = "RemindMe";
			this.ntfyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ntfyIcon_MouseDoubleClick);
			// 
			// txtCustomAlarm
			// 
			this.txtCustomAlarm.Cursor = System.Windows.Forms.Cursors.Hand;
			this.txtCustomAlarm.Enabled = false;
			this.txtCustomAlarm.Location = new System.Drawing.Point(12, 26);
			this.txtCustomAlarm.Name = "txtCustomAlarm";
			this.txtCustomAlarm.ReadOnly = true;
			this.txtCustomAlarm.Size = new System.Drawing.Size(379, 20);
			this.txtCustomAlarm.TabIndex = 103;
			this.txtCustomAlarm.Text = "Default";
			this.txtCustomAlarm.Click += new System.EventHandler(this.txtCustomAlarm_Click);
			// 
			// cbCustomAlarm
			// 
			this.cbCustomAlarm.AutoSize = true;
			this.cbCustomAlarm.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbCustomAlarm.Location = new System.Drawing.Point(12, 6);
			this.cbCustomAlarm.Name = "cbCustomAlarm";
			this.cbCustomAlarm.Size = new System.Drawing.Size(126, 21);
			this.cbCustomAlarm.TabIndex = 104;
			this.cbCustomAlarm.Text = "Custom Alarm";
			this.cbCustomAlarm.UseVisualStyleBackColor = true;
			this.cbCustomAlarm.CheckedChanged += new System.EventHandler(this.cbCustomAlarm_CheckedChanged);
			// 
			// ofdAlarm
			// 
			this.ofdAlarm.DefaultExt = "wav";
			this.ofdAlarm.Filter = "WAV|*.wav|All Files|*.*";
			// 
			// cbStartup
			// 
			this.cbStartup.AutoSize = true;
			this.cbStartup.Checked = true;
			this.cbStartup.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbStartup.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbStartup.Location = new System.Drawing.Point(264, 6);
			this.cbStartup.Name = "cbStartup";
			this.cbStartup.Size = new System.Drawing.Size(133, 21);
			this.cbStartup.TabIndex = 105;
			this.cbStartup.Text = "Run at Startup";
			this.cbStartup.UseVisualStyleBackColor = true;
			this.cbStartup.CheckedChanged += new System.EventHandler(this.cbStartup_CheckedChanged);
			// 
			// RemindMe
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(403, 487);
			this.Controls.Add(this.txtCustomAlarm);
			this.Controls.Add(this.cbCustomAlarm);
			this.Controls.Add(this.tbBox);
			this.Controls.Add(this.cbStartup);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(419, 525);
			this.MinimumSize = new System.Drawing.Size(419, 525);
			this.Name = "RemindMe";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "RemindMe";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RemindMe_Close);
			this.Load += new System.EventHandler(this.RemindMe_Load);
			this.Resize += new System.EventHandler(this.RemindMe_Resize);
			this.tbBox.ResumeLayout(false);
			this.tbEvents.ResumeLayout(false);
			this.tbEvents.PerformLayout();
			this.tbAdd.ResumeLayout(false);
			this.tbAdd.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
    }
}
