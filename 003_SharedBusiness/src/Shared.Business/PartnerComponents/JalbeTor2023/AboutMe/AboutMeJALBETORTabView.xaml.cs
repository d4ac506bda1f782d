/*
 * Code-behind for a Xamarin.Forms view whose XAML markup is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.JalbeTor2023.AboutMe
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutMeJALBETORTabView
    {
        public AboutMeJALBETORTabView()
        {
            // Loads the paired XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
