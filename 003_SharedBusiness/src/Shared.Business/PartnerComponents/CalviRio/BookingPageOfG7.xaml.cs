/*
 * Hosts the G7 booking screen: the page loads its XAML and hands its map view to the view model
 * from the binding context, which reopens booking on a book-again message and checks news popups
 * after each booking fragment.
 */
using System;
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.Main.Maps;
using Shared.Business.PartnerComponents.CalviRio.Book;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.CalviRio
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingPageOfG7 : LfContentPage
    {
        public BookingPageOfG7()
        {
            InitializeComponent();
            // Runs after InitializeComponent, since the binding context and XMapView come from the
            // XAML.
            var viewModel = BindingContext.CastObject<BookingPageOfG7ViewModel>();
            viewModel.UpdateMapInfo(XMapView);
        }

        protected override bool IsUseSafeArea()
        {
            return false;
        }
    }

    public class BookingPageOfG7ViewModel : BookingPageViewModel
    {
        public BookingPageOfG7ViewModel()
        {
            //Xử lý đặt lại chuyến
            MessagingCenter.Subscribe<ScheduleOrder>(this,"BookAgainByHistory", (sender) =>
            {
                // The ScheduleOrder sender is ignored, and only the book-again mode is passed on.
                NextFragment.ShowBookingFragment(new BookingFragmentParam(BookingFragmentByTrip.BookAgainFromHistory));
            });
        }

        protected override void ShowBookingFragment()
        {
            base.ShowBookingFragment();
            CheckPopupNews();
        }
    }
}
