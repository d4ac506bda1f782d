/*
 * Code-behind for a compiled XAML grid that loads its markup and then hands the booking parameter
 * to its view model.
 */
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Main;
using Shared.Core.Extender;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.GalteTix.Book
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("PartnerComponents/GalteTix/Book/BookingConfirmFragmentGalteTix.xaml")]
    public partial class BookingConfirmFragmentGalteTix : MainGrid
    {
        public BookingConfirmFragmentGalteTix(BookingFragmentParam param)
        {
            InitializeComponent();
            // This follows InitializeComponent because the view model is read from the binding
            // context, which the loaded markup is expected to provide.
            BindingContext.CastObject<BookingFragmentViewModel>().UpdateParam(param);
        }
    }
}
