/*
 * checks the alarm by saving due reminders to the data file, opening the window and letting its
 * timers run through WaitFor, while the base class records each message box as caption|text in
 * seen
 */
using System;
using System.IO;
using Xunit;

namespace RemindMe.Tests
{
	//the alarm rings within a tick of the window's timer
	public class AlarmTests : WindowTest
	{
		public AlarmTests()
		{
			// copies the Alarm.wav from the build output to the sound path the tests use, before
			// any test opens the window
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sounds", "Alarm.wav"), "\\Fenbevex\\RemindMe\\Sounds\\Alarm.wav");
		}

		[Fact]
		public void DueReminderRingsOnceAndIsCompleted()
		{
			DateTime due = DateTime.Today.AddDays(-1).AddHours(8);
			// the flags after the date are complete, weekly and alarm, so only Pills is both due
			// and alarmed
			File.WriteAllText(DataFile, Saved(new Reminder("Pills", "Take two", due, false, false, true), new Reminder("Quiet", "no alarm", due, false, false, false), new Reminder("Zoo", "ahead", DateTime.Now.AddDays(1), false, false, true)));
			Open();
			WaitFor(() => seen.Count > 0, 7);
			// one more second with a condition that never holds, so a second ring would also land
			// in seen and fail the next line
			WaitFor(() => false, 1);
			Assert.Equal(new[] { "RemindMe|Pills - \nTake two\n\n08:00 AM" }, seen);
			Assert.True(window.GetReminder("Pills").IsComplete());
			Assert.False(window.GetReminder("Pills").IsAlarm());
			Assert.True(window.GetReminder("Zoo").IsAlarm());
			Assert.StartsWith(Saved(new Reminder("Pills", "Take two", due, true, false, false)), File.ReadAllText(DataFile));
		}

		[Fact]
		public void AlarmTimeIsOnATwelveHourClock()
		{
			DateTime day = DateTime.Today.AddDays(-2);
			// 00:05, 12:00 and 13:30:40 should show as 12:05 AM, 12:00 PM and 01:30 PM, seconds
			// dropped and hours padded
			File.WriteAllText(DataFile, Saved(new Reminder("a", "midnight", day.AddMinutes(5), false, false, true), new Reminder("b", "noon", day.AddHours(12), false, false, true), new Reminder("c", "afternoon", day.AddHours(13).AddMinutes(30).AddSeconds(40), false, false, true)));
			Open();
			WaitFor(() => seen.Count >= 3, 8);
			Assert.Equal(new[] { "RemindMe|a - \nmidnight\n\n12:05 AM", "RemindMe|b - \nnoon\n\n12:00 PM", "RemindMe|c - \nafternoon\n\n01:30 PM" }, seen);
		}
	}
}
