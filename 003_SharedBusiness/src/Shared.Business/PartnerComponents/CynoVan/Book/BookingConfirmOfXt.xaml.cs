/*
 * Builds a grid view from compiled XAML and passes its constructor parameter to the view model in
 * its binding context.
 */
using Shared.Business.Components.Home.Book;
using Shared.Business.Resources;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.CynoVan.Book
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingConfirmOfXt : Shared.Business.Components.Home.Main.MainGrid
    {
        public BookingConfirmOfXt(BookingFragmentParam param)
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the binding context is read only once the
            // XAML has loaded.
            var viewModel = BindingContext.CastObject<BookingConfirmOfXtViewModel>();
            viewModel.UpdateParam(param);
        }
    }
}
