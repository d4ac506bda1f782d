/*
 * Builds a page for one company: after the page's XAML loads, the company is passed to the binding
 * context's CompanyInfoWebViewModel.
 */
using Shared.Business.Storage.Bo;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.General
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CompanyInfoWebPage : LfContentPage
    {
        public CompanyInfoWebPage(Company company)
        {
            InitializeComponent();

            // BindingContext is read only after InitializeComponent has loaded the page's XAML.
            BindingContext.CastObject<CompanyInfoWebViewModel>().UpdateData(company);
        }
    }
}
