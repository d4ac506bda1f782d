/*
 * Code-behind for a compiled-XAML page deriving from LfContentPage; the constructor only loads its
 * markup.
 */
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Support
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FeedBackPage : LfContentPage
    {
        public FeedBackPage()
        {
            // Builds the XAML-declared content; named elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
