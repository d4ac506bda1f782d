/*
 * Drives a popup for a bounded number, with an icon, a unit and a list of preset values.
 * UpdateParam copies the caller's parameters into bindable properties and the entry. Tapping a
 * list item copies its Name into the entry, but only when the name parses as a number.
 * AcceptExecute parses the entry and shows a toast for a value outside MinValue..MaxValue, keeping
 * the popup open. Otherwise it dismisses the popup and then passes the value to Accept.
 */
using System.Collections.ObjectModel;
using System.Globalization;
using Shared.Business.Resources;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Widget;

namespace Shared.Business.Popups
{
    /// <summary>
    /// A number typed between the given minimum and maximum; a value outside them is refused with a toast.
    /// </summary>
    public class EntryNumberViewModel : ViewModel
    {
        private EntryNumberParam _param;
        private string _icon;
        private string _unit;
        private ObservableCollection<EntryNumberItem> _dataSet;

        public EntryNumberViewModel()
        {
            EntryViewModel = new EntryViewModel(null, 500);
            ListViewTapCommand = new DelegateCommand<EntryNumberItem>(ListViewTapExecute);
            DismissCommand = new DelegateCommand(() => LfPopupPage.DismissAsync(), 500);
            AcceptCommand = new DelegateCommand(AcceptExecute, 500);
        }

        public EntryViewModel EntryViewModel { get; }

        public string Icon
        {
            get => _icon;
            set => SetProperty(ref _icon, value);
        }

        public string Unit
        {
            get => _unit;
            set => SetProperty(ref _unit, value);
        }

        public ObservableCollection<EntryNumberItem> DataSet
        {
            get => _dataSet;
            set => SetProperty(ref _dataSet, value);
        }

        public DelegateCommand<EntryNumberItem> ListViewTapCommand { get; }

        public DelegateCommand DismissCommand { get; }

        public DelegateCommand AcceptCommand { get; }

        public void UpdateParam(EntryNumberParam param)
        {
            _param = param;
            Title = param.Title;
            Icon = param.Icon;
            Unit = param.Unit;
            DataSet = param.DataSource;
            EntryViewModel.Placeholder = param.PlaceHolder;
            // Invariant culture writes 2.5 as "2.5", which TryParse reads back whatever the device
            // culture is.
            EntryViewModel.Text = param.Value > 0 ? param.Value.ToString(CultureInfo.InvariantCulture) : string.Empty;
            EntryViewModel.IsVisibilityClear = param.Value > 0;
        }

        public override void OnCreateView()
        {
            base.OnCreateView();
            EntryViewModel.IsFocused = true;
        }

        private void ListViewTapExecute(EntryNumberItem item)
        {
            // Names that don't parse are ignored, so a text label in the list can never reach the
            // entry.
            if (item != null && TryParse(item.Name, out _))
            {
                EntryViewModel.Text = item.Name;
                EntryViewModel.IsVisibilityClear = true;
            }
        }

        private static bool TryParse(string text, out double value)
        {
            // Commas become dots before the invariant parse, so "2,5" and "2.5" both give 2.5.
            // Null parses as empty text: the result is false and value is 0.
            return double.TryParse((text ?? string.Empty).Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        private async void AcceptExecute()
        {
            // The parse result is ignored. Empty or unparsable text leaves value at 0, which then
            // goes through the range check like any other number: with MinValue 1 it is refused,
            // with MinValue 0 it is accepted as 0.
            TryParse(EntryViewModel.Text, out var value);
            // Both bounds are inclusive. With Min 1 and Max 100, 0.5 and 100.5 are refused while 1
            // and 100 pass. Without a param no check is made.
            if (_param != null && (value < _param.MinValue || value > _param.MaxValue))
            {
                // The format arguments go in the order minimum, unit, maximum, unit, matching
                // NumberMinMaxAlert's four placeholders.
                Toast.Show(string.Format(Strings.NumberMinMaxAlert, _param.MinValue, _param.Unit, _param.MaxValue, _param.Unit));
                return;
            }

            // The dismissal is awaited first, so Accept runs only once the popup has closed.
            await LfPopupPage.DismissAsync();
            _param?.Accept?.Invoke(value);
        }
    }
}
