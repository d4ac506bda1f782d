/*
 * Code-behind for a XAML-defined view; its constructor only loads the compiled markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Support
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SupportPage
    {
        public SupportPage()
        {
            // Named XAML elements stay null until this runs.
            InitializeComponent();
        }
    }
}
