/*
 * Loads a XAML grid holding an AlertView whose colour, text and visibility are bound to an
 * AlertViewModel, then drives that view model and checks that the view follows. The test body runs
 * through MainThread.InvokeOnMainThreadAsync and returns its Task, so xUnit awaits the work on the
 * main thread.
 */
using System.Threading.Tasks;
using Shared.Core.Widget;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xunit;

namespace BelroZo.Tests.Core
{
    public class XamlViewTests
    {
        /// <summary>
        /// Exists only to supply a priority value for AlertModel; one member is enough.
        /// </summary>
        private enum AlertPriority
        {
            Network
        }

        /// <summary>
        /// Serves as the binding context of the grid; every binding path in the XAML starts at
        /// HomeTopAlert.
        /// </summary>
        private class HomeModel
        {
            public AlertViewModel HomeTopAlert { get; } = new AlertViewModel();
        }

        // The home page's alert bar, bound the way the booking page's XAML binds it.
        private const string HomeAlertXaml =
            "<Grid xmlns=\"http://xamarin.com/schemas/2014/forms\" xmlns:widget=\"clr-namespace:Shared.Core.Widget;assembly=Shared.Core\">" +
            "<widget:AlertView BackgroundColor=\"{Binding HomeTopAlert.BgColor}\" Text=\"{Binding HomeTopAlert.Msg}\"" +
            " TextColor=\"{Binding HomeTopAlert.TextColor}\" IsVisible=\"{Binding HomeTopAlert.IsVisible}\" /></Grid>";

        [Fact]
        public Task AlertViewShowsAndHidesWhatItsViewModelSays() => MainThread.InvokeOnMainThreadAsync(() =>
        {
            var model = new HomeModel();
            var page = new Grid { BindingContext = model }.LoadFromXaml(HomeAlertXaml);
            // The AlertView is the grid's only child, and its first child is taken as the Label
            // that shows the message.
            var alert = (AlertView)page.Children[0];
            var label = (Label)alert.Children[0];

            // Clear runs before any Show, so the hidden state is checked from a known start.
            model.HomeTopAlert.Clear();
            Assert.False(alert.IsVisible);

            model.HomeTopAlert.Show(new AlertModel(AlertPriority.Network, "Mất kết nối mạng", Color.Orange), false);
            Assert.True(alert.IsVisible);
            Assert.Equal("Mất kết nối mạng", label.Text);
            Assert.Equal(Color.Orange, alert.BackgroundColor);
        });
    }
}
