using Shared.Core.Graphics;
using Shared.Business.Components.Home.Main;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Api.Model;

namespace Shared.Business.Components.Home.BookConfirm
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingConfirmFragment : MainGrid
    {
    }
}
