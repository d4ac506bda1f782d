using Shared.Business.Components.Home.Header;
using Shared.Business.Components.Home.Main;
using Shared.Business.Models.Tables;
using Shared.Business.PartnerComponents.Businesses.Generic;
using Shared.Business.PartnerComponents.Data;
using Shared.Business.Resources;
using Shared.Business.ViewModels;
using Shared.Core.Behavior;
using Shared.Core.Resources;
using Shared.Data.Controls;
using Shared.Data.Resources;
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
        InitializeComponent();
    }

}
}
