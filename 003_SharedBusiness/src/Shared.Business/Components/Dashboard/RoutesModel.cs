/*
 * Builds the display state for one route entry on the dashboard. The constructor picks the icon
 * and its tint from the route's options, marks the entry as selected when its id matches the
 * active route id, and dims it otherwise. It also sets a localized, tidied route name.
 * RoutePopupModel is a separate holder for four popup strings, filled only through its constructor
 * or setters.
 */
using Shared.Business.Resources;
using Colors = Shared.Business.Resources.Colors;
using Images = Shared.Business.Resources.Images;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using System.Linq;
using Xamarin.Forms;

namespace Shared.Business.Components.Dashboard
{
    public class RoutePopupModel
    {
        public RoutePopupModel(string image, string phone, string link, string content)
        {
            Image = image;
            Phone = phone;
            Link = link;
            Content = content;
        }

        public string Image { get; set; }
        public string Phone { get; set; }
        public string Link { get; set; }
        public string Content { get; set; }
    }
    public class RoutesModel : ImageViewModel<Route>
    {

        public RoutesModel(Route route, int activeRouteId) : base(null, 500)
        {
            Model = route;

            // A valid image link takes priority over the icon name; the tint is transparent so the
            // image keeps its own colours.
            if (Utils.IsValidImagePath(route.RouteOption.ImageLink))
            {
                Source = route.RouteOption.ImageLink;
                TintColor = Color.Transparent;
            }
            else if (!string.IsNullOrWhiteSpace(route.RouteOption.IconName))
            {
                // The icon name is used only when it exactly matches an entry in MapRouteIcon; for
                // example, an unknown name falls through to IcRouteDefault tinted with
                // Colors.Primary.
                var localImage = Images.MapRouteIcon.FirstOrDefault(s => s == route.RouteOption.IconName);
                if (!string.IsNullOrWhiteSpace(localImage))
                {
                    Source = route.RouteOption.IconName;
                    TintColor = Color.Transparent;
                }
                else
                {
                    Source = Images.IcRouteDefault;
                    TintColor = Colors.Primary;
                }
              
            }
            else
            {
                Source = Images.IcRouteDefault;
                TintColor = Colors.Primary;
            }

            // Opacity follows selection: the active route shows at 1 and every other route at 0.5.
            IsSelected = activeRouteId == route.RouteId;
            Opacity = IsSelected ? 1 : 0.5;
            // SessionStore chooses between the Vietnamese and English names, and the result is
            // then trimmed with its first character capitalised.
            RouteName = SessionStore.GetDefaultStrings(route.RouteNameVi, route.RouteNameEn)
                .Trim().CapitalizeFirstChar();
        }

        public string RouteName { get; set; }
        public ImageSource DisplayBase64 => Source;
        public bool IsSelected { get; set; }
    }
}
