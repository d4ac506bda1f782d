/*
 * Code-behind for a compiled XAML view derived from MainGrid that builds its markup when
 * constructed.
 */
using Shared.Business.Components.Home.Main;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.Rating
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RatingPage : MainGrid
    {
        public RatingPage()
        {
            // Builds the elements declared in the paired XAML; named elements stay null until this
            // call runs.
            InitializeComponent();
        }
    }
}
