/*
 * Builds on SfPicker a picker whose columns are string lists: Month "1"–"12", Year from FromYear
 * up to ToYear, and Day for the current month, Hour and Minute, these three zero-padded. InitData,
 * called by subclass constructors, fills these lists, binds the outer Date collection as
 * ItemsSource, and adds a footer with dismiss and OK buttons. Subclasses choose which lists go
 * into Date and convert between selections and DateTime. Show opens the picker with a starting
 * value and a callback, and OK hands the selection to that callback once IsDateValid allows it.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using Shared.Core.Extender;
using Syncfusion.SfPicker.XForms;
using Xamarin.Forms;
using Grid = Xamarin.Forms.Grid;

namespace Shared.Core.Widget.datepicker
{
    public class BaseDatePicker : SfPicker, IBaseDatePicker, INotifyPropertyChanged
    {
        /// <summary>
        /// Receives the selected column values when OK is accepted; each Show replaces it.
        /// </summary>
        public Action<ObservableCollection<object>> OnItemSelected;
        /// <summary>
        /// Optional gate run on OK; returning false keeps the picker open and skips OnItemSelected.
        /// </summary>
        public Func<ObservableCollection<object>, bool> IsDateValid;

        #region Binding Property

        public static readonly BindableProperty FromYearProperty = BindableProperty.Create(
            "FromYear", typeof(int), typeof(BaseDatePicker), 1960,
            BindingMode.TwoWay, propertyChanged: null);

        /// <summary>
        /// Exclusive upper bound: the defaults give years 1960 to 2049, 90 entries.
        /// </summary>
        public static readonly BindableProperty ToYearProperty = BindableProperty.Create(
            "ToYear", typeof(int), typeof(BaseDatePicker), 2050,
            BindingMode.TwoWay, propertyChanged: null);

        /// <summary>
        /// Outer collection with one inner list per column, in display order; the base adds no
        /// columns to it.
        /// </summary>
        public ObservableCollection<object> Date { get; set; }
        internal ObservableCollection<object> Day { get; set; }
        internal ObservableCollection<object> Month { get; set; }
        internal ObservableCollection<object> Year { get; set; }
        internal ObservableCollection<object> Hour { get; set; }
        internal ObservableCollection<object> Minute { get; set; }
        public ObservableCollection<string> Headers { get; set; }

        public int FromYear
        {
            get => (int)GetValue(FromYearProperty);
            set => SetValue(FromYearProperty, value);
        }

        public int ToYear
        {
            get => (int)GetValue(ToYearProperty);
            set => SetValue(ToYearProperty, value);
        }

        #endregion

        private int _fromYear;

        /// <summary>
        /// Must run before FromYear or ToYear change, since their handler refills the Year list
        /// created here.
        /// </summary>
        protected void InitData()
        {
            Date = new ObservableCollection<object>();
            Day = new ObservableCollection<object>();
            Month = new ObservableCollection<object>();
            Year = new ObservableCollection<object>();
            Hour = new ObservableCollection<object>();
            Minute = new ObservableCollection<object>();
            Headers = new ObservableCollection<string>();

            PopulateDateCollection();
            ItemsSource = Date;
            ColumnHeaderText = Headers;
            ShowFooter = true;
            ShowHeader = true;
            ShowColumnHeader = true;

            SelectionChanged += CustomDatePicker_SelectionChanged;
            // Three equal columns with buttons in the last two, leaving the left third empty.
            var grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });

            var dismiss = new Button()
            {
                Text = Core.Resources.Strings.BtnDismiss,
                BorderWidth = 0,
                BackgroundColor = Color.White,
                TextColor = Core.Resources.Colors.Second
            };
            dismiss.Clicked += (sender, args) => { IsOpen = false; };
            var btnOk = new Button()
            {
                Text = Core.Resources.Strings.BtnOk,
                BorderWidth = 0,
                BackgroundColor = Color.White,
                TextColor = Core.Resources.Colors.Primary
            };
            btnOk.Clicked += (sender, args) =>
            {
                // A SelectedItem that is not an ObservableCollection reaches both callbacks as
                // null.
                if (this.IsDateValid != null && !IsDateValid.Invoke(SelectedItem as ObservableCollection<object>))
                {
                    return;
                }

                IsOpen = false;
                OnItemSelected?.Invoke(SelectedItem as ObservableCollection<object>);
            };
            grid.Children.Add(dismiss, 1, 0);
            grid.Children.Add(btnOk, 2, 0);
            FooterView = grid;
        }

        /// <summary>
        /// Strings here must match the ones subclasses build in GetObjectDateTime, such as month
        /// "3" but day "03", so preset selections equal column items.
        /// </summary>
        protected void PopulateDateCollection()
        {
            var cultNfo = new CultureInfo("en-US");
            for (var i = 1; i < 13; i++)
            {
                Month.Add(i.ToString());
            }

            UpdateYear();

            // Day count follows today's month, e.g. 30 entries in a 30-day month, until a subclass
            // rebuilds the column on a selection change.
            for (var d = 1; d <= DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month); d++)
            {
                if (d < 10)
                {
                    Day.Add("0" + d);
                }
                else
                {
                    Day.Add(d.ToString());
                }
            }

            for (var i = 0; i < 24; i++)
            {
                if (i < 10)
                {
                    Hour.Add("0" + i);
                }
                else
                {
                    Hour.Add(i.ToString());
                }
            }

            for (var i = 0; i < 60; i++)
            {
                if (i < 10)
                {
                    Minute.Add("0" + i);
                }
                else
                {
                    Minute.Add(i.ToString());
                }
            }
        }

        private void CustomDatePicker_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateDays(Date, e);
        }

        /// <summary>
        /// Hook for subclasses; the base ignores selection changes.
        /// </summary>
        protected virtual void UpdateDays(ObservableCollection<object> date, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Base defaults: the DateTime default value and an empty selection; subclasses override
        /// both.
        /// </summary>
        public virtual DateTime GetDateTimeSelected(ObservableCollection<object> items) => new DateTime();

        public virtual ObservableCollection<object> GetObjectDateTime(DateTime dateTime) =>
            new ObservableCollection<object>();

        public void Show(Action<ObservableCollection<object>> dateSelected)
        {
            IsOpen = true;
            OnItemSelected = dateSelected;
        }

        /// <summary>
        /// A string must match "dd/MM/yyyy HH:mm" exactly under en-US, else ParseExact throws; a
        /// long is read as seconds through Second2DateTime; null, blank strings and other types
        /// start at the current time.
        /// </summary>
        public virtual void Show(object dt, Action<ObservableCollection<object>> dateSelected)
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
            else if (dt is long seconds)
            {
                dateTime = DateTimeExtender.Second2DateTime(seconds);
            }

            // Set before opening so the columns show this value first.
            SelectedItem = GetObjectDateTime(dateTime);
            Show(dateSelected);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == FromYearProperty.PropertyName)
            {
                UpdateYear();
            }
            else if (propertyName == ToYearProperty.PropertyName)
            {
                UpdateYear();
            }
        }

        /// <summary>
        /// Refills the existing Year list in place, so Date keeps its reference; FromYear at or
        /// above ToYear leaves it empty.
        /// </summary>
        private void UpdateYear()
        {
            Year.Clear();
            for (var i = FromYear; i < ToYear; i++)
            {
                Year.Add(i.ToString());
            }
        }
    }
}
