/*
 * Builds the booking view from its compiled XAML and passes the constructor parameter to its view
 * model.
 */
using Shared.Business.Components.Home.Main;
using Shared.Core.Extender;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.Book
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingFragment : MainGrid
    {
        public BookingFragment(BookingFragmentParam param)
        {
            InitializeComponent();

            // Runs after InitializeComponent, so any binding context the XAML sets is in place
            // before the parameter reaches it.
            BindingContext.CastObject<BookingFragmentViewModel>()
                .UpdateParam(param);
        }
    }
}
