/*
 * Loads the balance, point value, minimum and text from ExchangeGetPointInfoController when the
 * view is created, then builds the suggestion list from the minimum. Every change of
 * ValueExchange, through the tap command or the property setter, runs Calculate, which refreshes
 * the error flag, the money text and the highlighted suggestion. Confirm checks the amount
 * locally, sends it to ExchangePointToMoneyController and feeds the returned balance back through
 * SetPoint, which also notifies Callback.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Connect.Http;
using Shared.Core.Converter;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;

namespace Shared.Business.Components.Account
{
    /// <summary>
    /// View model of PointToMoneyPage: the customer's bonus points and what one point is worth (from the server),
    /// how many of them are chosen to exchange (a suggested amount, the slider or typed; never more than the balance
    /// nor less than the server's minimum) and the money they make. Confirm exchanges them into the wallet; the
    /// opener's Callback receives the balance read and the balance left.
    /// </summary>
    public class PointToMoneyViewModel : ViewModel
    {
        /// <summary>Suggested amounts, in multiples of the minimum exchange.</summary>
        private static readonly int[] Suggestions = { 1, 2, 5, 10, 20, 50 };

        /// <summary>
        /// The balance from the server; ValueExchange above it sets IsHaveError.
        /// </summary>
        private int _maxPoint;
        private int _valueExchange;
        private string _currentPointStr;
        private bool _isHaveError;
        private string _content;
        private string _resultExchange;
        /// <summary>
        /// Money per point; zero until the info request completes, so ResultExchange shows 0 before
        /// then.
        /// </summary>
        private int _pointValue;
        private int _minPoint;
        private ObservableCollection<PointToMoneyItem> _pointToMoneyList;
        private SfListViewModel _sfListViewModel;

        public PointToMoneyViewModel()
        {
            OnTextChangeCommand = new DelegateCommand(Calculate);
            DragCompletedCommand = new DelegateCommand(Calculate);
            TapExchangePointToMoneyCommand = new DelegateCommand<object>(OnTapExchangePointToMoney);
            ConfirmPointToMoneyCommand = new DelegateCommand(OnConfirmPointToMoney, 500);
        }

        public Action<int> Callback { get; set; }

        public DelegateCommand OnTextChangeCommand { get; }

        public DelegateCommand DragCompletedCommand { get; }

        public DelegateCommand<object> TapExchangePointToMoneyCommand { get; }

        public DelegateCommand ConfirmPointToMoneyCommand { get; }

        public int MaxPoint
        {
            get => _maxPoint;
            set => SetProperty(ref _maxPoint, value);
        }

        public int ValueExchange
        {
            get => _valueExchange;
            // Negative input is clamped, so -5 is stored as 0; Calculate is handed to SetProperty
            // as the follow-up step.
            set => SetProperty(ref _valueExchange, Math.Max(0, value), Calculate);
        }

        public string CurrentPointStr
        {
            get => _currentPointStr;
            set => SetProperty(ref _currentPointStr, value);
        }

        public bool IsHaveError
        {
            get => _isHaveError;
            set => SetProperty(ref _isHaveError, value);
        }

        /// <summary>The server's words on the exchange (Html).</summary>
        public string Content
        {
            get => _content;
            set => SetProperty(ref _content, value);
        }

        /// <summary>The money (VND) the chosen points make.</summary>
        public string ResultExchange
        {
            get => _resultExchange;
            set => SetProperty(ref _resultExchange, value);
        }

        public ObservableCollection<PointToMoneyItem> PointToMoneyList
        {
            get => _pointToMoneyList;
            set => SetProperty(ref _pointToMoneyList, value);
        }

        public SfListViewModel SfListViewModel
        {
            get => _sfListViewModel;
            set => SetProperty(ref _sfListViewModel, value);
        }

        public override async void OnCreateView()
        {
            base.OnCreateView();

            // Returns early when IsShowConnectedNetwork is false; nothing loads, so
            // PointToMoneyList stays null.
            if (!IsShowConnectedNetwork())
            {
                return;
            }

            await new ExchangeGetPointInfoController()
                .IsWaiting(true)
                .OnSubscribe(new ExchangeGetPointInfoRequest { Mobile = SessionStore.User?.Phone, Password = SessionStore.User?.Password })
                .OnError((i, response) => Toast.Show(Strings.SNoConnectedServer))
                .OnComplete(response =>
                {
                    _pointValue = response.PointValue;
                    // A server minimum of 0 or below becomes 1, so suggestions never collapse to
                    // zero and the confirm check still demands at least one point.
                    _minPoint = Math.Max(1, response.MinPoint);
                    Content = response.Content;
                    SetPoint(response.CurrentPoint);
                    // With minimum 100 and balance 1200 the suggestions are 100, 200, 500 and
                    // 1000; 2000 and above are dropped, and with point value 50 the 100 item shows
                    // 5,000.
                    PointToMoneyList = new ObservableCollection<PointToMoneyItem>(Suggestions.Select(n => n * _minPoint)
                        .Where(point => point <= MaxPoint).Select(point => new PointToMoneyItem(point, point * _pointValue)));
                    SfListViewModel = new SfListViewModel { CountList = PointToMoneyList.Count, SizeItem = 65, SpanCount = 2 };
                    // Run once the list exists so the current ValueExchange highlights its
                    // matching item against the new balance.
                    Calculate();
                });
        }

        private void SetPoint(int point)
        {
            MaxPoint = point;
            CurrentPointStr = point.ToString();
            // Callback receives the balance after the load and after every exchange reply,
            // successful or not.
            Callback?.Invoke(point);
        }

        private void Calculate()
        {
            // Only exceeding the balance is flagged here; the minimum is checked only on confirm.
            IsHaveError = ValueExchange > MaxPoint;
            // The cast to double makes the product double arithmetic rather than int, e.g. 1000
            // points at 50 gives 50,000.
            ResultExchange = Utils.FormatNumber((double)ValueExchange * _pointValue);
            // PointToMoneyList is null before the load completes, so an empty sequence is iterated
            // instead.
            foreach (var item in PointToMoneyList ?? Enumerable.Empty<PointToMoneyItem>())
            {
                // Exact match only: a typed 150 highlights no suggestion.
                item.IsSelected = item.Point == ValueExchange;
            }
        }

        private void OnTapExchangePointToMoney(object obj)
        {
            // Taps on anything other than a record row carrying a PointToMoneyItem are ignored.
            if (obj is ItemTappedEventArgs args && args.ItemType == ItemType.Record && args.ItemData is PointToMoneyItem item)
            {
                ValueExchange = item.Point;
            }
        }

        private async void OnConfirmPointToMoney()
        {
            // Recomputed so IsHaveError reflects the current amount and balance before it is
            // tested.
            Calculate();
            if (IsHaveError)
            {
                Toast.Show(Strings.ExchangePointError);
                return;
            }

            // With the minimum at least 1 this rejects zero and any amount under the server
            // minimum, e.g. 50 when it is 100.
            if (ValueExchange < _minPoint || ValueExchange == 0)
            {
                Toast.Show(Strings.ExchangePointMinError);
                return;
            }

            // The network check comes after local validation, so input errors are reported even
            // offline.
            if (!IsShowConnectedNetwork())
            {
                return;
            }

            await new ExchangePointToMoneyController()
                .IsWaiting(true)
                .OnSubscribe(new ExchangePointToMoneyRequest
                {
                    Mobile = SessionStore.User?.Phone, Password = SessionStore.User?.Password, Point = ValueExchange
                })
                .OnError((i, response) => Toast.Show(Strings.SNoConnectedServer))
                .OnComplete(response =>
                {
                    // The balance is refreshed before Success is tested, so a failed exchange
                    // still updates MaxPoint and Callback.
                    SetPoint(response.CurrentPoint);
                    if (!response.Success)
                    {
                        // The new balance may now be below ValueExchange, so the error flag is
                        // recomputed.
                        Calculate();
                        Toast.Show(response.Msg);
                        return;
                    }

                    Toast.Show(Strings.ExchangePointSuccess);
                    // The page is left only after a successful exchange.
                    PageMap.Back();
                });
        }
    }

    /// <summary>
    /// A suggested exchange of PointToMoneyPage: the points and the money (VND) they make; the chosen one is filled.
    /// </summary>
    public class PointToMoneyItem : BindableBase
    {
        private bool _isSelected;

        public PointToMoneyItem(int point, int money)
        {
            Point = point;
            // Formatted once here, so Money never changes after construction.
            Money = Utils.FormatNumber(money);
        }

        public int Point { get; }

        public string Money { get; }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                // Only when SetProperty reports a change are the two colors, which derive from
                // IsSelected, announced as changed too.
                if (SetProperty(ref _isSelected, value))
                {
                    OnPropertyChanged(nameof(BgColor));
                    OnPropertyChanged(nameof(TextColor));
                }
            }
        }

        public Color BgColor => IsSelected ? Colors.Primary : Color.White;

        public Color TextColor => IsSelected ? Color.White : Colors.Primary;
    }
}
