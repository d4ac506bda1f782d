/*
 * Shows the promotion news list, where each cell is bound to one PromotionNewViewModel and has an
 * unread mark, a title and a date. The WaitLayout around the list follows the view model's
 * WaitState and ErrorAlert and retries through its RetryErrorCommand.
 */
using Shared.Business.Storage;
using Shared.Core.Converter;
using Shared.Core.MVVM;
using Shared.Core.Widget;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;

namespace Shared.Business.Components.Promotion
{
    /// <summary>
    /// The list of promotion news (PromotionTabViewModel) in a WaitLayout: the title in the user's language, a mark
    /// on those not read yet; a tapped item opens its web page.
    /// </summary>
    public class PromotionTabView : Grid
    {
        public PromotionTabView()
        {
            // Set before the bindings below so they resolve against this view model;
            // PromotionInfoTabView also reads it back as the news tab.
            BindingContext = new PromotionTabViewModel();

            var listView = new SfListView
            {
                ItemTemplate = new DataTemplate(() =>
                {
                    var unread = new Label { Text = "\uF111" };
                    // Visible only while IsRead is false, through the inverted converter.
                    unread.SetBinding(IsVisibleProperty, new Binding(nameof(PromotionNewViewModel.IsRead), converter: new InvertBooleanConverter()));
                    var title = new Label { FontAttributes = FontAttributes.Bold };
                    // The title is picked in code rather than bound, since
                    // SessionStore.GetDefaultStrings chooses between the model's TitleVi and
                    // TitleEn; it reruns whenever a cell gets a new item, and any other context
                    // leaves the text as it was.
                    title.BindingContextChanged += (sender, args) =>
                    {
                        if (title.BindingContext is PromotionNewViewModel item)
                        {
                            title.Text = SessionStore.GetDefaultStrings(item.Model.TitleVi, item.Model.TitleEn);
                        }
                    };
                    var date = new Label();
                    date.SetBinding(Label.TextProperty, nameof(PromotionNewViewModel.DateTimeStr));
                    var header = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { unread, title } };
                    return new ViewCell { View = new StackLayout { Padding = 10, Children = { header, date } } };
                })
            };
            listView.SetBinding(SfListView.ItemsSourceProperty, nameof(PromotionTabViewModel.DataSet));
            listView.SetBinding(SfListView.TapCommandProperty, nameof(PromotionTabViewModel.ListViewTapCommand));

            var waitLayout = new WaitLayout { ContentView = listView };
            // These names are looked up on the inherited PromotionTabViewModel; nameof only
            // supplies the strings.
            waitLayout.SetBinding(WaitLayout.StateProperty, nameof(WaitViewViewModel.WaitState));
            waitLayout.SetBinding(WaitLayout.ErrorAlertProperty, nameof(WaitViewViewModel.ErrorAlert));
            waitLayout.SetBinding(WaitLayout.ErrorRetryCommandProperty, nameof(WaitViewViewModel.RetryErrorCommand));
            Children.Add(waitLayout);
        }
    }
}
