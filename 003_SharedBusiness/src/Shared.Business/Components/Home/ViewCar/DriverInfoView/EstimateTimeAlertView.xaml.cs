/*
 * Shows an estimated-time message in a compiled XAML frame; callers replace the label text through
 * UpdateEstimateTime.
 */
using Shared.Core.Widget;
using Shared.Business.Resources;
using Shared.Core.Resources;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.ViewCar.DriverInfoView
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EstimateTimeAlertView : JFrame
    {
        public EstimateTimeAlertView()
        {
            // Must run first so TimeLabelAlert exists before UpdateEstimateTime is called.
            InitializeComponent();
        }

        public void UpdateEstimateTime(string text, string title = "")
        {
            TimeLabelAlert.Text = text;
        }

    }
}
