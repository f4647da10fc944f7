/*
 * Reminder holds a name, description, date and three flags, and writes them out by ToString as six
 * text lines followed by a blank line. Equality, hashing and ordering look only at the upper-cased
 * name, so names that differ only in letter case count as the same reminder.
 */
using System;

namespace RemindMe
{
    public class Reminder
    {
        private string name;
        private string description;
        private DateTime date;
        private bool complete;
        private bool weekly;
        private bool alarm;

        // DEFAULT NULL CONSTRUCTOR
        public Reminder()
        {
            // The default reminder is dated at the moment of construction and starts out marked
            // complete.
            this.name = "Default";
            this.description = "Default Description...";
            this.date = DateTime.Now;
            this.complete = true;
            this.weekly = false;
            this.alarm = false;
        }
        // PARAMETERIZED CONSTRUCTOR
        public Reminder(string name, string description, DateTime date, bool complete, bool weekly, bool alarm)
        {
            this.name = name;
            this.description = description;
            this.date = date;
            this.complete = complete;
            this.weekly = weekly;
            this.alarm = alarm;
        }

        // GETTERS AND SETTERS
        public string GetName()
        {
            return name;
        }
        public string GetDescription()
        {
            return description;
        }
        public DateTime GetDate()
        {
            return date;
        }
        public bool IsComplete()
        {
            return complete;
        }
        public bool IsWeekly()
        {
            return weekly;
        }
        public bool IsAlarm()
        {
            return alarm;
        }
        public void SetName(string name)
        {
            this.name = name;
        }
        public void SetDescription(string description)
        {
            this.description = description;
        }
        public void SetDate(DateTime date)
        {
            this.date = date;
        }
        public void SetComplete(bool complete)
        {
            this.complete = complete;
        }
        public void SetWeekly(bool weekly)
        {
            this.weekly = weekly;
        }
        public void SetAlarm(bool alarm)
        {
            this.alarm = alarm;
        }

        // OVERRIDE METHODS
        public override string ToString()
        {
            // Carriage returns and line feeds in the description become placeholder tokens, so
            // each field fills exactly one line. The date and flags use their default string
            // forms, and the trailing "\n\n" leaves a blank line that closes the record.
            return name + "\n" +
                   description.Replace("\n", "{NEW_BREAK}").Replace("\r", "{NEW_LINE}") + "\n" +
                   date + "\n" +
                   complete + "\n" +
                   weekly + "\n" +
                   alarm + "\n\n";
        }
        public override bool Equals(Object o)
        {
            Reminder R = (Reminder)o;
            // Description, date and flags are ignored, so "Gym" and "GYM" are equal.
            return this.name.ToUpper().Equals(R.GetName().ToUpper());
        }
        public override int GetHashCode()
        {
            // This uses the same upper-cased name as Equals, so reminders that are equal also hash
            // alike.
            return name.ToUpper().GetHashCode();
        }

        // METHODS
        public int CompareTo(Reminder rem)
        {
            // This is a case-insensitive, culture-sensitive string comparison. For example,
            // "apple" against "Banana" compares "APPLE" with "BANANA", which is negative, so the
            // method returns -1. Matching names pass both checks and return 0.
            bool isFirst = this.name.ToUpper().CompareTo(rem.GetName().ToUpper()) >= 0;
            if (isFirst == false)
                return -1;
            bool isSecond = this.name.ToUpper().CompareTo(rem.GetName().ToUpper()) <= 0;
            if (isSecond == false)
                return 1;
            return 0;
        }
    }
}
