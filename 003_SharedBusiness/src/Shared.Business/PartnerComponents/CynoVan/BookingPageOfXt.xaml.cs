/*
 * Home booking page for this partner: the constructor builds the XAML, then passes the map view to
 * the view model held in the binding context, and safe-area insets are switched off. The view
 * model reopens the booking fragment in book-again mode when a "BookAgainByHistory" message
 * arrives, and checks popup news whenever the booking fragment is shown.
 */
using System;
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Main;
using Shared.Business.Storage.Constant;
using Shared.Business.Storage.Bo;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.CynoVan
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingPageOfXt : LfContentPage
    {
        public BookingPageOfXt()
        {
            InitializeComponent();
            // InitializeComponent must run first so XMapView is assigned before it is passed on.
            BindingContext.CastObject<BookingPageOfXtViewModel>().UpdateMapInfo(XMapView);
        }

        protected override bool IsUseSafeArea()
        {
            return false;
        }
    }

    public class BookingPageOfXtViewModel : BookingPageViewModel
    {
        public BookingPageOfXtViewModel()
        {
            // The sender's ScheduleOrder is not read; only the book-again mode reaches the
            // fragment.
            MessagingCenter.Subscribe<ScheduleOrder>(this, "BookAgainByHistory", (sender) =>
            {
                NextFragment.ShowBookingFragment(
                    new BookingFragmentParam(BookingFragmentByTrip.BookAgainFromHistory));
            });
        }

        protected override void ShowBookingFragment()
        {
            // The base behaviour runs before the news check.
            base.ShowBookingFragment();
            CheckPopupNews();
        }
    }
}
