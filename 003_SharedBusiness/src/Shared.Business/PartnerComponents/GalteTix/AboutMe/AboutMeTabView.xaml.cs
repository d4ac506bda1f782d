/*
 * Code-behind for a Grid whose children and layout are declared in XAML, compiled at build time
 * and loaded on construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.XForms.AvatarView;
using Shared.Core.Resources;
using FFImageLoading.Forms;
using Shared.Core.Widget;
using Syncfusion.XForms.Border;
using Syncfusion.XForms.Graphics;

namespace Shared.Business.PartnerComponents.GalteTix.AboutMe
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutMeTabView : Grid
    {
        public AboutMeTabView()
        {
            // Builds the XAML-declared children; without this call the Grid stays empty.
            InitializeComponent();
        }
    }
}
