using Shared.Core.MVVM;
using Shared.Core.Widget;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;

namespace Shared.Business.Components.Promotion
{
    /// <summary>
    /// The list of promotion news (PromotionTabViewModel) in a WaitLayout; a tapped item opens its web page.
    /// </summary>
    public class PromotionTabView : Grid
    {
        public PromotionTabView()
        {
            BindingContext = new PromotionTabViewModel();

            var listView = new SfListView
            {
                ItemTemplate = new DataTemplate(() =>
                {
                    var title = new Label { FontAttributes = FontAttributes.Bold };
                    title.SetBinding(Label.TextProperty, "Model.TitleVi");
                    var date = new Label();
                    date.SetBinding(Label.TextProperty, nameof(PromotionNewViewModel.DateTimeStr));
                    return new ViewCell { View = new StackLayout { Padding = 10, Children = { title, date } } };
                })
            };
            listView.SetBinding(SfListView.ItemsSourceProperty, nameof(PromotionTabViewModel.DataSet));
            listView.SetBinding(SfListView.TapCommandProperty, nameof(PromotionTabViewModel.ListViewTapCommand));

            var waitLayout = new WaitLayout { ContentView = listView };
            waitLayout.SetBinding(WaitLayout.StateProperty, nameof(WaitViewViewModel.WaitState));
            waitLayout.SetBinding(WaitLayout.ErrorAlertProperty, nameof(WaitViewViewModel.ErrorAlert));
            waitLayout.SetBinding(WaitLayout.ErrorRetryCommandProperty, nameof(WaitViewViewModel.RetryErrorCommand));
            Children.Add(waitLayout);
        }
    }
}
