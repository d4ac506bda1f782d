/*
 * Code-behind for a grid derived from MainGrid, with its layout defined in XAML compiled at build
 * time; it adds no behaviour of its own.
 */
using Shared.Business.Components.Home.Main;
using Shared.Business.Resources;
using Shared.Core.Behavior;
using Shared.Core.Resources;
using Syncfusion.ListView.XForms;
using Syncfusion.SfRating.XForms;
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;



namespace Shared.Business.PartnerComponents.JalbeTor2023.Rating
{
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class RatingMainGrid : MainGrid
{
    public RatingMainGrid()
    {
        // Creates the elements declared in the paired XAML file.
        InitializeComponent();
    }

}
}
