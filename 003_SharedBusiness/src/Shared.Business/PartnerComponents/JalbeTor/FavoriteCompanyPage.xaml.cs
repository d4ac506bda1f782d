/*
 * Builds the page from its compiled XAML, then passes the supplied company list to the page's
 * binding context, treated as a FavoriteCompanyViewModel.
 */
using System.Collections.Generic;
using Shared.Business.Storage.Bo;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.JalbeTor
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FavoriteCompanyPage
    {
        public FavoriteCompanyPage(List<Company> list)
        {
            InitializeComponent();

            // Runs after InitializeComponent, so it reaches the binding context that the page's
            // setup leaves in place.
            BindingContext.CastObject<FavoriteCompanyViewModel>()
                .UpdateParam(list);
        }
    }
}
