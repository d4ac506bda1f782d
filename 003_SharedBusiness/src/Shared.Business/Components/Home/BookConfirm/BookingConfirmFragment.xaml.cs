/*
 * Loads its compiled XAML layout, then hands the booking parameter to the view model held in its
 * binding context.
 */
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Main;
using Shared.Core.Extender;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.BookConfirm
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingConfirmFragment : MainGrid
    {
        public BookingConfirmFragment(BookingFragmentParam param)
        {
            InitializeComponent();

            // Read only after InitializeComponent, so any binding context the XAML assigns is
            // already in place.
            var viewModel = BindingContext.CastObject<BookingFragmentViewModel>();
            viewModel.UpdateParam(param);
        }
    }
}
