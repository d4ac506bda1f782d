/*
 * Builds the confirm view from XAML, then gives its date-time picker to the view model through a
 * parameter object.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Core.Extender;
using Shared.Business.Components.Home.Main;
namespace Shared.Business.Components.Home.Confirm
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmFragment : MainGrid
    {
        public ConfirmFragment(ConfirmFragmentParam param)
        {
            // This has to run first because it creates the named DateTimePicker read below.
            InitializeComponent();

            // A null argument becomes a default parameter object, so the picker can still be
            // attached.
            if (param == null)
            {
                param = new ConfirmFragmentParam();
            }
            param.DateTimePicker = DateTimePicker;

            BindingContext.CastObject<ConfirmFragmentViewModel>().UpdateParam(param);
        }
    }
}
