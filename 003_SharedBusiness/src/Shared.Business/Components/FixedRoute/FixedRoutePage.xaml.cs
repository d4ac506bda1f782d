/*
 * Code-behind for a page whose XAML is compiled at build time; its constructor just builds the
 * page from that markup.
 */
using Shared.Business.Resources;
using Shared.Core.Behavior;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.FixedRoute
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FixedRoutePage
    {
        public FixedRoutePage()
        {
            // Creates the controls declared in the XAML, so named elements stay null until this
            // call returns.
            InitializeComponent();
        }
    }
}
