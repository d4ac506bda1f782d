/*
 * Shows a bottom popup for number entry: Show supplies a default parameter when given null, builds
 * the page, and passes it to LfPopupPage, while the constructor hands the parameter to the page's
 * view model.
 */
using Rg.Plugins.Popup.Pages;
using Shared.Business.Resources;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;


namespace Shared.Business.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EntryNumberPopup : BottomPopupPage
    {
        public EntryNumberPopup(EntryNumberParam param)
        {
            InitializeComponent();

            BindingContext
                .CastObject<EntryNumberViewModel>()
                .UpdateParam(param);
        }

        public static void Show(EntryNumberParam param)
        {
            // A null parameter is replaced by one titled with the alert string, so reading
            // param.Title below cannot fail.
            if (param == null)
                param = new EntryNumberParam {Title = Strings.Alert};

            var temp = new EntryNumberPopup(param)
            {
                Title = param.Title,
            };
            LfPopupPage.Show(temp);
        }
    }
}
