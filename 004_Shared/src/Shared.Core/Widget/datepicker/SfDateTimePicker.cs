/*
 * Specialises the base picker to five columns: year, month, day, hour and minute. It is built in
 * the same order as the date-only picker: base setup and list filling first, then columns added to
 * Date. A year or month change rebuilds the day column and clamps the chosen day while keeping
 * hour and minute. Conversions pad day, hour and minute to two digits and leave month unpadded,
 * matching the column items.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Syncfusion.SfPicker.XForms;
using Xamarin.Forms;

namespace Shared.Core.Widget.datepicker
{
    public class SfDateTimePicker : BaseDatePicker
    {
        /// <summary>
        /// InitData must precede PopulateDateCollection so Date is bound and filled before the five
        /// columns are added.
        /// </summary>
        public SfDateTimePicker()
        {
            InitData();
            PopulateDateCollection();
        }

        private void InitData()
        {
            base.InitData();
            Headers.Add(Core.Resources.Strings.SfDateTimePickerYear);
            Headers.Add(Core.Resources.Strings.SfDateTimePickerMonth);
            Headers.Add(Core.Resources.Strings.SfDateTimePickerDay);
            Headers.Add(Core.Resources.Strings.SfDateTimePickerHour);
            Headers.Add(Core.Resources.Strings.SfDateTimePickerMinute);
            HeaderText = "Date Time Picker";
            // The view model's StartDate holds the current date and time in the same five-string
            // form.
            BindingContext = new DateTimePickerViewModel();
        }

        private void PopulateDateCollection()
        {
            Date.Add(Year);
            Date.Add(Month);
            Date.Add(Day);
            Date.Add(Hour);
            Date.Add(Minute);
        }

        /// <summary>
        /// Queued to the main thread and active only with five columns. Unlike the date-only
        /// version, it checks only that the old selection is a non-empty ObservableCollection. The
        /// new one is cast straight to IList, so it is taken to be a list whose first two entries
        /// are year and month.
        /// </summary>
        protected override void UpdateDays(ObservableCollection<object> date, SelectionChangedEventArgs e)
        {
            Device.BeginInvokeOnMainThread((() =>
            {
                if (date.Count == 5)
                {
                    var changed = false;
                    if (e.OldValue != null && e.NewValue != null && e.OldValue is ObservableCollection<object> &&
                        (e.OldValue as ObservableCollection<object>).Count > 0)
                    {
                        // Either comparison sets the flag, so checking month before year changes
                        // nothing.
                        if (!Equals((e.OldValue as System.Collections.IList)?[1],
                            ((System.Collections.IList) e.NewValue)?[1]))
                        {
                            changed = true;
                        }

                        if (!Equals((e.OldValue as System.Collections.IList)?[0],
                            (e.NewValue as System.Collections.IList)?[0]))
                        {
                            changed = true;
                        }
                    }

                    if (changed)
                    {
                        var days = new ObservableCollection<object>();
                        // Month "2" with a non-leap year gives 28 days, "01"–"28".
                        var monthIndex = int.Parse(((System.Collections.IList) e.NewValue)?[1].ToString());
                        var year = int.Parse(((System.Collections.IList) e.NewValue)?[0].ToString());
                        for (var d = 1; d <= DateTime.DaysInMonth(year, monthIndex); d++)
                        {
                            if (d < 10)
                            {
                                days.Add("0" + d);
                            }
                            else
                            {
                                days.Add(d.ToString());
                            }
                        }

                        //to avoid highlighted text disappear
                        var selectedItem = new ObservableCollection<object>();
                        // All five entries are copied, so hour and minute stay selected after the
                        // rebuild.
                        foreach (var item in (System.Collections.IList) e.NewValue)
                        {
                            selectedItem.Add(item);
                        }

                        if (days.Count > 0)
                        {
                            // Swaps in a new day column object at index 2; the Day property keeps
                            // the old list.
                            date.RemoveAt(2);
                            date.Insert(2, days);
                        }
                        
                        // Clamps to the last day when needed: day "31" under a 30-day month
                        // becomes "30".
                        if (((System.Collections.IList) date[2]).Contains(selectedItem[2]))
                        {
                            SelectedItem = selectedItem;
                        }
                        else
                        {
                            selectedItem[2] = ((System.Collections.IList) date[2])?[
                                ((System.Collections.IList) date[2]).Count - 1];
                            SelectedItem = selectedItem;
                        }
                    }
                }
            }));
        }

        /// <summary>
        /// Reads five strings in column order; seconds are always zero, e.g. hour "09" and minute
        /// "05" give 09:05:00.
        /// </summary>
        public override DateTime GetDateTimeSelected(ObservableCollection<object> items)
        {
            var year = Convert.ToInt32(items[0].ToString());
            var month = Convert.ToInt32(items[1].ToString());
            var day = Convert.ToInt32(items[2].ToString());
            var hour = Convert.ToInt32(items[3].ToString());
            var minute = Convert.ToInt32(items[4].ToString());
            var result = new DateTime(year, month, day, hour, minute, 0);
            return result;
        }

        /// <summary>
        /// Hour and minute are padded like the columns, "00"–"23" and "00"–"59".
        /// </summary>
        public override ObservableCollection<object> GetObjectDateTime(DateTime dateTime)
        {
            var items = new ObservableCollection<object>();
            var culInfo = new CultureInfo("en-US");
            items.Add(dateTime.Year.ToString());
            items.Add(dateTime.Month.ToString());
            if (dateTime.Day < 10)
            {
                items.Add("0" + dateTime.Day);
            }
            else
            {
                items.Add(dateTime.Day.ToString());
            }

            if (dateTime.Hour < 10)
            {
                items.Add("0" + dateTime.Hour);
            }
            else
            {
                items.Add(dateTime.Hour.ToString());
            }

            if (dateTime.Minute < 10)
            {
                items.Add("0" + dateTime.Minute);
            }
            else
            {
                items.Add(dateTime.Minute.ToString());
            }

            return items;
        }

        /// <summary>
        /// Only "dd/MM/yyyy HH:mm" strings are parsed, and a mismatch throws FormatException here,
        /// unlike the date-only picker; longs are not converted and start at the current time, as
        /// do null and blank strings.
        /// </summary>
        public override void Show(object dt, Action<ObservableCollection<object>> dateSelected)
        {
            var dateTime = DateTime.Now;
            if (dt is string time && !string.IsNullOrWhiteSpace(time))
            {
                dateTime = DateTime.ParseExact(time, "dd/MM/yyyy HH:mm",
                    CultureInfo.CreateSpecificCulture("en-US"));
            }
            else if (dt is DateTime sourceDateTime)
            {
                dateTime = sourceDateTime;
            }

            SelectedItem = GetObjectDateTime(dateTime);
            Show(dateSelected);
        }
    }

    /// <summary>
    /// Same view-model shape as the date-only one, with padded hour and minute appended, all read
    /// from DateTime.Now.
    /// </summary>
    public class DateTimePickerViewModel : INotifyPropertyChanged
    {
        private ObservableCollection<object> _startdate;

        public ObservableCollection<object> StartDate
        {
            get => _startdate;
            set
            {
                _startdate = value;
                RaisePropertyChanged("StartDate");
            }
        }

        /// <summary>
        /// Raises PropertyChanged only when a handler is attached.
        /// </summary>
        void RaisePropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public DateTimePickerViewModel()
        {
            var str = new ObservableCollection<object>();
            var cultNfo = new CultureInfo("en-US");

            str.Add(DateTime.Now.Date.Year.ToString());
            str.Add(DateTime.Now.Date.Month.ToString());
            if (DateTime.Now.Date.Day < 10)
            {
                str.Add("0" + DateTime.Now.Date.Day);
            }
            else
            {
                str.Add(DateTime.Now.Date.Day.ToString());
            }

            if (DateTime.Now.Hour < 10)
            {
                str.Add("0" + DateTime.Now.Hour);
            }
            else
            {
                str.Add(DateTime.Now.Hour.ToString());
            }

            if (DateTime.Now.Minute < 10)
            {
                str.Add("0" + DateTime.Now.Minute);
            }
            else
            {
                str.Add(DateTime.Now.Minute.ToString());
            }
            StartDate = str;
        }
    }
}
