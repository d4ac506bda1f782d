/*
 * Backs an address search page: the constructor keeps the parameters and passes them to the view
 * model, and once the view is created the address entry gets focus with its cursor placed after
 * the search text.
 */
using Shared.Core.Extender;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Search
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("Components/Search/SearchAddressPage.xaml")]
    public partial class SearchAddressPage : Shared.Core.Widget.LfContentPage
    {
        private readonly SearchAddressPageParams _param;

        public SearchAddressPage(SearchAddressPageParams param)
        {
            InitializeComponent();
            _param = param;
            // Passes the same parameters to the view model, which is cast to
            // SearchAddressPageViewModel.
            ObjectExtender.CastObject<SearchAddressPageViewModel>(ViewModel).UpdateParam(param);
        }

        public override void OnCreateView()
        {
            base.OnCreateView();
            EtAddress.Focus();
            var text = _param?.SearchText;
            if (!string.IsNullOrWhiteSpace(text))
             EtAddress.CursorPosition = text.Trim().Length;
        }
    }
}
