/*
 * Builds the page from its compiled XAML, then hands the given booking parameter to the page's
 * view model through UpdateParam.
 */
using Xamarin.Forms;
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;
using Shared.Core.Converter;
using Shared.Business.Resources;
using Shared.Core.Resources;
using Shared.Core.Extender;

namespace Shared.Business.Components.Home.Confirm.BookOtherUser
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookForOtherPage : LfContentPage
    {
        public BookForOtherPage(BookForOtherParam param)
        {
            InitializeComponent();
            // Follows InitializeComponent, after which the binding context is expected to hold the
            // view model.
            ObjectExtender.CastObject<BookForOtherPageViewModel>(BindingContext).UpdateParam(param);
        }
    }
}
