/*
 * Code-behind for a page whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.Main.Fcm;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class NotificationDetailPage
{
    public NotificationDetailPage()
    {
        // Builds the controls declared in the XAML, so it must run before they are used.
        InitializeComponent();
    }
}
