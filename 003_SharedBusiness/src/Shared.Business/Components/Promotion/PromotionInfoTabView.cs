/*
 * Builds the promotion tab as a three-row grid: an optional title, a row of two buttons, and both
 * lists stacked in one cell. Button taps set the view model's SelectedIndex, and its
 * SelectedChanged callback shows one list and hides the other.
 */
using Shared.Business.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.Components.Promotion
{
    /// <summary>
    /// The promotion tab of the dashboard: a header (when asked), two switches, and the promotion codes or the
    /// promotion news under them.
    /// </summary>
    public class PromotionInfoTabView : Grid
    {
        public PromotionInfoTabView(bool showTabMenuHeader)
        {
            var codeTab = new PromotionCodeTabView();
            var newsTab = new PromotionTabView();
            // An `as` cast yields null for a child context that isn't an IPromotionTab; the view
            // model reaches its tabs only through null-conditional calls, so such a tab is
            // skipped.
            var viewModel = new PromotionInfoTabViewModel(
                codeTab.BindingContext as IPromotionTab, newsTab.BindingContext as IPromotionTab);

            var codeButton = new Button { Text = Strings.PromotionCodeTitle };
            var newsButton = new Button { Text = Strings.NewsPromotionTitle };
            codeButton.Clicked += (sender, args) => viewModel.SelectedIndex = 0;
            newsButton.Clicked += (sender, args) => viewModel.SelectedIndex = 1;

            var header = new Label { Text = Strings.HomePromotionTitle, FontAttributes = FontAttributes.Bold, IsVisible = showTabMenuHeader };
            var switches = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { codeButton, newsButton } };

            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            Children.Add(header, 0, 0);
            Children.Add(switches, 0, 1);
            Children.Add(codeTab, 0, 2);
            Children.Add(newsTab, 0, 2);

            // Assigned before the first SelectedIndex, so the first change (from -1 to 0) already
            // hides the news list; that first change calls no Update.
            viewModel.SelectedChanged = index =>
            {
                codeTab.IsVisible = index == 0;
                newsTab.IsVisible = index == 1;
            };
            viewModel.SelectedIndex = 0;

            // Set last: the children keep their own view models.
            BindingContext = viewModel;
        }
    }
}
