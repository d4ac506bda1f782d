using Shared.Business.Storage;
using Shared.Core.Widget;
using Xamarin.Forms;
using Map = Xamarin.Forms.GoogleMaps.Map;

namespace Shared.Business.ZDeveloper.UI
{
    /// <summary>
    /// Developer page for a fake location: wherever the map camera stops becomes the app's current location.
    /// </summary>
    public class ZMapPage : LfContentPage
    {
        public ZMapPage()
        {
            Title = "Fake Location";
            var label = new Label { Text = Describe() };
            var map = new Map { VerticalOptions = LayoutOptions.FillAndExpand };
            map.CameraIdled += (sender, args) =>
            {
                SessionStore.CurrentLocation = args.Position.Target;
                label.Text = Describe();
            };

            Content = new StackLayout { Children = { label, map } };
        }

        private static string Describe()
        {
            return $"{SessionStore.CurrentLat}, {SessionStore.CurrentLng}";
        }
    }
}
