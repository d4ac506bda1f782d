/*
 * Builds the page in code against a PaymentHistoryPageViewModel that it creates itself. A bold
 * balance label sits on an auto-height row, and below it a star row holds a WaitLayout that wraps
 * an SfListView. The list's items, load-more command and busy flag, and the wait layout's state,
 * error alert and retry command, are all bound by name to that view model. The list is also handed
 * to the view model directly.
 */
using Shared.Business.Components.MemberCard;
using Shared.Business.Resources;
using Shared.Core.Widget;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;

namespace Shared.Business.Form
{
    /// <summary>
    /// The payment history of the member card: the balance, then the transactions grouped by day.
    /// </summary>
    public class PaymentHistoryPage : LfContentPage
    {
        public PaymentHistoryPage()
        {
            Title = Strings.MemberCardHistory;
            var viewModel = new PaymentHistoryPageViewModel();
            // BindingContext is set before the bindings below and every child inherits it, so
            // their string paths resolve against this view model.
            BindingContext = viewModel;

            var money = new Label
            {
                FontSize = FontDimen.Large,
                FontAttributes = FontAttributes.Bold,
                TextColor = Colors.Primary,
                Margin = new Thickness(15, 10)
            };
            money.SetBinding(Label.TextProperty, nameof(PaymentHistoryPageViewModel.CurrentMoney));

            var listView = new SfListView
            {
                ItemTemplate = new DataTemplate(CreateItem)
            };
            listView.SetBinding(SfListView.ItemsSourceProperty, nameof(PaymentHistoryPageViewModel.DataSet));
            listView.SetBinding(SfListView.LoadMoreCommandProperty, nameof(PaymentHistoryPageViewModel.LoadMoreItemsCommand));
            listView.SetBinding(SfListView.IsBusyProperty, nameof(PaymentHistoryPageViewModel.IsLoadingMore));
            viewModel.SfListView = listView;

            // The list is the WaitLayout's ContentView, so the wait and error states apply to the
            // list row only; the balance label sits outside it in row 0.
            var waitLayout = new WaitLayout { ContentView = listView };
            waitLayout.SetBinding(WaitLayout.StateProperty, nameof(PaymentHistoryPageViewModel.WaitState));
            waitLayout.SetBinding(WaitLayout.ErrorAlertProperty, nameof(PaymentHistoryPageViewModel.ErrorAlert));
            waitLayout.SetBinding(WaitLayout.ErrorRetryCommandProperty, nameof(PaymentHistoryPageViewModel.RetryErrorCommand));

            var grid = new Grid
            {
                RowSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                }
            };
            grid.Children.Add(money, 0, 0);
            grid.Children.Add(waitLayout, 0, 1);
            Content = grid;
        }

        /// <summary>
        /// Called by the DataTemplate for each item. The bindings use HistoryPaymentCardViewModel
        /// names, so each item's BindingContext must carry those properties. Status and amount
        /// share a horizontal row with the amount pushed to the end, and time and note stack below
        /// them.
        /// </summary>
        private static object CreateItem()
        {
            var time = new Label { FontSize = FontDimen.Small, TextColor = Colors.TextHint };
            time.SetBinding(Label.TextProperty, nameof(HistoryPaymentCardViewModel.PaymentTime));
            var status = new Label { FontSize = FontDimen.Medium, FontAttributes = FontAttributes.Bold };
            status.SetBinding(Label.TextProperty, nameof(HistoryPaymentCardViewModel.StrStatus));
            var amount = new Label { FontSize = FontDimen.Medium, HorizontalOptions = LayoutOptions.EndAndExpand };
            amount.SetBinding(Label.TextProperty, nameof(HistoryPaymentCardViewModel.MoneyTransaction));
            var note = new Label { FontSize = FontDimen.Small };
            note.SetBinding(Label.TextProperty, nameof(HistoryPaymentCardViewModel.Note));
            return new StackLayout
            {
                Padding = new Thickness(15, 8),
                Spacing = 2,
                Children =
                {
                    new StackLayout { Orientation = StackOrientation.Horizontal, Children = { status, amount } },
                    time,
                    note
                }
            };
        }
    }
}
