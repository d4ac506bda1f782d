/*
 * Code-behind for the booking utilities modal: it builds the XAML view, then passes the caller's
 * parameters to its BindingContext, cast as BookingUtilitiesModalViewModel.
 */
using Shared.Core.Extender;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Book
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingUtilitiesModal
    {
        public BookingUtilitiesModal(BookingUtilitiesParam param)
        {
            InitializeComponent();
            // This must follow InitializeComponent, because the binding context is read after the
            // XAML has loaded.
            BindingContext.CastObject<BookingUtilitiesModalViewModel>().SetParam(param);
        }
    }
}
