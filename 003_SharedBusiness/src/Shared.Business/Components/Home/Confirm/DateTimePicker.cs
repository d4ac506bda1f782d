/*
 * A Syncfusion picker with three columns: hour, minute in 5-minute steps, and one of the next
 * seven days. The constructor fills the column collections, binds Date as the items source and
 * hooks SelectionChanged to UpdateDays. UpdateDays rebuilds a DateTime from the selected strings
 * and, when it lies less than 15 minutes ahead, calls UpdateScheduleDefault. That method builds a
 * replacement selection in the same string formats the columns use, so the picker can match it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Shared.Business.Resources;
using Shared.Business.Utilities;
using Shared.Core.Extender;
using Syncfusion.SfPicker.XForms;

namespace Shared.Business.Components.Home.Confirm
{
    public class DateTimePicker :  SfPicker
    {
        internal Dictionary<string, string>         Months { get; set; }

        /// <summary>
        /// Holds the column collections in the order hour, minute, day; UpdateDays reads the
        /// selection by the same indices 0, 1 and 2.
        /// </summary>
        public ObservableCollection<object> Date
        {
            get;
            set;
        }

        internal ObservableCollection<object> Day
        {
            get;
            set;
        }

        internal ObservableCollection<object> Month
        {
            get;
            set;
        }

        internal ObservableCollection<object> Year
        {
            get;
            set;
        }

        internal ObservableCollection<object> Hour
        {
            get;
            set;
        }

        internal ObservableCollection<object> Minute
        {
            get;
            set;
        }

        public ObservableCollection<string> Headers
        {
            get;
            set;
        }

        public DateTimePicker ()
        {
            Months   = new Dictionary<string, string> ();
            Date     = new ObservableCollection<object> ();
            Day      = new ObservableCollection<object> ();
            Month    = new ObservableCollection<object> ();
            Year     = new ObservableCollection<object> ();
            Hour     = new ObservableCollection<object> ();
            Minute   = new ObservableCollection<object> ();
            PopulateDateCollection ();

            ItemsSource             = Date;
            SelectionChanged        += CustomDatePicker_SelectionChanged;
            ShowFooter              = true;
            ShowHeader              = true;
            ShowColumnHeader        = false;
        }

        void CustomDatePicker_SelectionChanged (object sender, SelectionChangedEventArgs e)
        {
            UpdateDays (Date, e);
        }

        public void UpdateDays (ObservableCollection<object> Date, SelectionChangedEventArgs e)
        {
            // Runs only when the old selection is a non-empty collection, so the first selection
            // made on an empty picker is not checked.
            if (e.OldValue != null && e.NewValue != null)
            {
                if (e.OldValue is ObservableCollection<object> && (e.OldValue as ObservableCollection<object>).Count > 0)
                {
                    var newValue = e.NewValue as System.Collections.IList;
                    object hour = newValue[0];
                    object minute = newValue[1];

                    string day = string.Empty;
                    string month = string.Empty;
                    // Today's entry is a label rather than a date, so its day and month are taken
                    // from the current time.
                    if (newValue[2].Equals(Strings.BookConfirmScheduleCurrentDay))
                    {
                        day = DateTime.Now.Day.ToString();
                        month = DateTime.Now.Month.ToString();
                    }
                    else
                    {
                        // Every T is removed, then the last two space-separated tokens are taken
                        // as day and month; both are later parsed as integers.
                        string[] dateElements = newValue[2].ToString ().Replace ("T", "").Split (' ');
                        day = dateElements[dateElements.Length - 2];
                        month = dateElements[dateElements.Length - 1];
                    }

                    int year = DateTime.Now.Year;
                    // A month earlier than the current one is taken to be next year; for example,
                    // picking January in December.
                    if (int.Parse(month) < DateTime.Now.Month)
                        year = DateTime.Now.AddYears(1).Year;
                    // Seconds are copied from now, so the comparison depends only on the hours and
                    // minutes picked.
                    var curDate = new DateTime(year, int.Parse(month), int.Parse(day), int.Parse(hour.ToString()), int.Parse(minute.ToString()), DateTime.Now.Second);

                    var scheduleTime = curDate.CurrentSeconds() - DateTime.Now.CurrentSeconds();


                    // The difference is compared with 900 (15 × 60); a past time or one under 15
                    // minutes ahead is replaced with the default.
                    if (scheduleTime < 15 * 60)
                    {
                        UpdateScheduleDefault();
                    }
                }
            }
        }

        /// <summary>
        /// Update on time after 15 minute
        /// </summary>
        void UpdateScheduleDefault()
        {
            ObservableCollection<object> select = new ObservableCollection<object>();
            // Example: at 10:42, then is 10:57; the minute is above 55, so it becomes 11:57 and
            // then 11:00. At 10:31, then is 10:46, and its minute is rounded below to 50.
            var then = DateTime.Now.AddMinutes(15);
            // Minutes 56 to 59 would round up to 60, which the minute column does not contain, so
            // the time moves on to the next full hour.
            if (then.Minute > 55)
            {
                then = then.AddHours(1);
                then = then.AddMinutes(-then.Minute);
            }

            // Zero-padded to match the strings in the Hour column.
            if (then.Hour < 10)
                select.Add("0" + then.Hour.ToString());
            else select.Add(then.Hour.ToString());

            // Rounds up to the next multiple of 5: 46 gives 46 / 5 * 5 + 5 = 50, while 45 stays
            // 45.
            int mi = ((then.Minute % 5) > 0) ? (then.Minute / 5 * 5 + 5) : then.Minute;

            if (mi < 10)
                select.Add("0" + mi.ToString());
            else select.Add(mi.ToString());

            // When the new time falls on a later day, this builds the same "day-name day
            // month-name" label that PopulateDateCollection uses; otherwise it picks today's
            // label.
            var other = then.Date > DateTime.Today
                ? UiUtils.GetDayName (then.DayOfWeek) + " " + then.Day.ToString () + " " + UiUtils.GetMonthName (then.Month)
                : Strings.BookConfirmScheduleCurrentDay;
            select.Add(other);

            SelectedItem = select;
        }

        void PopulateDateCollection()
        {
            // Hours are "00" to "23", minutes "00" to "55". Day index 0 uses today's label, and
            // the next six days use the day name, the day number and the month name.
            for (int i = 0; i < 24; i++)
            {
                if (i < 10)
                    Hour.Add("0" + i.ToString());
                else Hour.Add(i.ToString());
            }
            for (int i = 0; i < 60; i=i+5)
            {
                if (i < 10)
                    Minute.Add("0" + i.ToString());
                else Minute.Add(i.ToString());
            }
            for (int i = 0; i < 7; i++)
            {
                var today = DateTime.Now.AddDays (i);
                var month = UiUtils.GetMonthName (today.Month);
                var day = UiUtils.GetDayName (today.DayOfWeek);
                var rs = day + " " + today.Day.ToString () + " " + month;
                if (i == 0)
                {
                    rs = Strings.BookConfirmScheduleCurrentDay;
                }
                Day.Add (rs);
            }

            Date.Add(Hour);
            Date.Add(Minute);
            Date.Add(Day);
        }
    }
}
