/*
 * Drives a popup where the user types a money amount and can pick one of three suggested multiples
 * of it. Each edit, through the entry's TextChangeExecute, and each UpdateParam call runs
 * UpdateTempSet. UpdateTempSet reduces the text to its digits and publishes the amount times 1
 * 000, 10 000 and 100 000 in DataTempSet; tapping a suggestion copies it back into the entry.
 * AcceptExecute parses the entry again, calls BeforeDismiss, awaits the dismissal, then calls
 * Accept with the same value. Until UpdateParam has run, _param is null and both callbacks are
 * skipped.
 */
using System;
using System.Linq;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Shared.Core.Widget;

namespace Shared.Business.Popups
{
    /// <summary>
    /// A money amount typed in thousands: the typed digits are offered as three amounts (x 1 000, x 10 000,
    /// x 100 000) to pick from.
    /// </summary>
    public class EntryMoneyPopupViewModel : ViewModel
    {
        private EntryMoneyParam _param;
        private Tuple<string, string, string> _dataTempSet;

        public EntryMoneyPopupViewModel()
        {
            // Routing text changes to UpdateTempSet keeps DataTempSet in step with every edit, not
            // only with the value set in UpdateParam.
            EntryViewModel = new EntryViewModel(null, 500)
            {
                TextChangeExecute = UpdateTempSet
            };
            ListViewTapCommand = new DelegateCommand<string>(ListViewTapExecute);
            DismissCommand = new DelegateCommand(() => LfPopupPage.DismissAsync(), 500);
            AcceptCommand = new DelegateCommand(AcceptExecute, 500);
        }

        public EntryViewModel EntryViewModel { get; }

        public Tuple<string, string, string> DataTempSet
        {
            get => _dataTempSet;
            set => SetProperty(ref _dataTempSet, value);
        }

        public DelegateCommand<string> ListViewTapCommand { get; }

        public DelegateCommand DismissCommand { get; }

        public DelegateCommand AcceptCommand { get; }

        public void UpdateParam(EntryMoneyParam param)
        {
            _param = param;
            Title = param.Title;
            EntryViewModel.Placeholder = param.PlaceHolder;
            // A zero or negative start value leaves the entry empty so the placeholder shows, and
            // the clear button appears only when there is a value.
            EntryViewModel.Text = param.Value > 0 ? Utils.FormatNumber(param.Value) : string.Empty;
            EntryViewModel.IsVisibilityClear = param.Value > 0;
            // The suggestions are computed for the starting text here directly, so they match it
            // without waiting for an edit.
            UpdateTempSet(EntryViewModel.Text);
        }

        public override void OnCreateView()
        {
            base.OnCreateView();
            EntryViewModel.IsFocused = true;
        }

        /// <summary>
        /// The amount written in the text: its digits only.
        /// </summary>
        public static double ParseMoney(string text)
        {
            // Every non-digit is dropped before parsing: "1.500 k" gives "1500", then 1500. "1.5"
            // gives 15. Null or text without digits gives 0.
            var digits = new string((text ?? string.Empty).Where(char.IsDigit).ToArray());
            return digits.Length == 0 ? 0 : double.Parse(digits);
        }

        private void UpdateTempSet(string text)
        {
            var value = ParseMoney(text);
            // Example: text "25" gives 25, so the suggestions are 25 000, 250 000 and 2 500 000,
            // formatted by Utils.FormatNumber. An empty or zero entry gives three empty strings,
            // which ListViewTapExecute ignores.
            DataTempSet = value <= 0
                ? new Tuple<string, string, string>(string.Empty, string.Empty, string.Empty)
                : new Tuple<string, string, string>(Utils.FormatNumber(value * 1000), Utils.FormatNumber(value * 10000), Utils.FormatNumber(value * 100000));
        }

        private void ListViewTapExecute(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            // The tapped suggestion becomes the new entry and new suggestions are built from it.
            // Tapping 25 000 offers 25 000 000 next.
            EntryViewModel.Text = text;
            EntryViewModel.IsVisibilityClear = true;
            UpdateTempSet(text);
        }

        private async void AcceptExecute()
        {
            // The accepted amount is the entry's digits as they stand: typed "25" accepts 25, and
            // only a tapped suggestion yields the multiplied amount.
            var value = ParseMoney(EntryViewModel.Text);
            _param?.BeforeDismiss?.Invoke(value);
            // BeforeDismiss runs while the popup is still open, and Accept runs only after the
            // dismissal has finished. Because the method is async void, the command returns before
            // that happens.
            await LfPopupPage.DismissAsync();
            _param?.Accept?.Invoke(value);
        }
    }
}
