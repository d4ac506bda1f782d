/*
 * Specialises the base picker to three columns: year, month and day. The constructor's InitData
 * runs the base setup, which fills the lists, then adds headers and a view model; its
 * PopulateDateCollection then puts Year, Month and Day into Date. When the year or month selection
 * changes, UpdateDays swaps in a day column of the right length and keeps the chosen day valid.
 * GetObjectDateTime and GetDateTimeSelected convert between DateTime and the column strings.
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
    public class SfDatePicker : BaseDatePicker
    {
        /// <summary>
        /// Order matters: the lists are filled and Date bound in InitData before the columns are
        /// added. These private methods hide the base ones, so the base's own calls still run the
        /// base versions.
        /// </summary>
        public SfDatePicker()
        {
            InitData();
            PopulateDateCollection();
        }

        private void InitData()
        {
            base.InitData();
            // Header order matches column order.
            Headers.Add(Core.Resources.Strings.SfDateTimePickerYear);
            Headers.Add(Core.Resources.Strings.SfDateTimePickerMonth);
            Headers.Add(Core.Resources.Strings.SfDateTimePickerDay);
            BindingContext = new DatePickerViewModel();
        }

        private void PopulateDateCollection()
        {
            Date.Add(Year);
            Date.Add(Month);
            Date.Add(Day);
        }

        /// <summary>
        /// Queued to the main thread; it acts only when both old and new selections have three
        /// items and the year or month differs, so a day-only change does nothing.
        /// </summary>
        protected override void UpdateDays(ObservableCollection<object> date, SelectionChangedEventArgs e)
        {
            Device.BeginInvokeOnMainThread((() =>
            {
                if (date.Count == 3)
                {
                    var changed = false;
                    if (e.OldValue != null && e.NewValue != null &&
                        (e.OldValue as ObservableCollection<object>).Count == 3 &&
                        (e.NewValue as ObservableCollection<object>).Count == 3)
                    {
                        if (!Equals((e.OldValue as System.Collections.IList)?[0],
                            (e.NewValue as System.Collections.IList)?[0]))
                        {
                            changed = true;
                        }

                        if (!Equals((e.OldValue as System.Collections.IList)?[1],
                            (e.NewValue as System.Collections.IList)?[1]))
                        {
                            changed = true;
                        }
                    }

                    if (changed)
                    {
                        var days = new ObservableCollection<object>();
                        // Month and year parse from strings: month "2" in a leap year gives 29
                        // days, "01"–"29".
                        var monthIndex = int.Parse((e.NewValue as System.Collections.IList)?[1].ToString());
                        var year = int.Parse((e.NewValue as System.Collections.IList)?[0].ToString());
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
                        // A copy of the new selection is assigned back, so the picker gets a fresh
                        // collection.
                        foreach (var item in e.NewValue as System.Collections.IList)
                        {
                            selectedItem.Add(item);
                        }

                        if (days.Count > 0)
                        {
                            // Replaces the column object, so after the first change Date[2] is no
                            // longer the Day property's list.
                            date.RemoveAt(2);
                            date.Insert(2, days);
                        }

                        // Keeps the chosen day if it exists, else takes the last day: "31" moved
                        // to a 30-day month becomes "30".
                        if ((date[2] as System.Collections.IList).Contains(selectedItem[2]))
                        {
                            SelectedItem = selectedItem;
                        }
                        else
                        {
                            selectedItem[2] = (date[2] as System.Collections.IList)?[
                                (date[2] as System.Collections.IList).Count - 1];
                            SelectedItem = selectedItem;
                        }
                    }
                }
            }));
        }

        /// <summary>
        /// Expects year, month and day strings; "05" parses to 5, and an impossible date throws
        /// from the DateTime constructor.
        /// </summary>
        public override DateTime GetDateTimeSelected(ObservableCollection<object> items)
        {
            var year = Convert.ToInt32(items[0].ToString());
            var month = Convert.ToInt32(items[1].ToString());
            var day = Convert.ToInt32(items[2].ToString());
            var result = new DateTime(year, month, day);
            return result;
        }

        /// <summary>
        /// Month is left unpadded and day is padded, matching the column items.
        /// </summary>
        public override ObservableCollection<object> GetObjectDateTime(DateTime dateTime)
        {
            var items = new ObservableCollection<object>();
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

            return items;
        }

        /// <summary>
        /// Accepts only "dd/MM/yyyy" strings; one that fails to parse is ignored and the current
        /// date is used; longs and other types also start at now.
        /// </summary>
        public override void Show(object dt, Action<ObservableCollection<object>> dateSelected)
        {
            var dateTime = DateTime.Now;
            if (dt is string time && !string.IsNullOrWhiteSpace(time))
            {
                try
                {
                    dateTime = DateTime.ParseExact(time, "dd/MM/yyyy",
                        CultureInfo.CreateSpecificCulture("en-US"));
                }
                catch
                {
                }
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
    /// Offers StartDate, holding today's year, month and padded day, and raises PropertyChanged on
    /// each set.
    /// </summary>
    public class DatePickerViewModel : INotifyPropertyChanged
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

        public DatePickerViewModel()
        {
            ObservableCollection<object> str = new ObservableCollection<object>();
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

            StartDate = str;
        }

        void RaisePropertyChanged(string name)
        {
            var handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
