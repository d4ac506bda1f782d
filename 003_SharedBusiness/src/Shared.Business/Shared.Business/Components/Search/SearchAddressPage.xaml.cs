/*
 * Backs a XAML page compiled at build time; the constructor only builds the UI declared in its
 * markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Search
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchAddressPage
    {
        public SearchAddressPage()
        {
            InitializeComponent();
        }
    }
}
