using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.Confirm.BookOtherUser
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookCarForOtherUserPopup
    {
    }
}
