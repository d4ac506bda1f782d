/*
 * Header grid whose content comes entirely from its XAML, which the constructor loads.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Form
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WaitIndicatorHeader : Grid
    {
        public WaitIndicatorHeader()
        {
            InitializeComponent();
        }
    }
}
