/*
 * Chooses what the booking screen shows in its header and step area for the default theme.
 * RenderGrid shows a route picker when the active region has more than one route and the booking
 * config allows home routes, and falls back to the address history otherwise. The header becomes
 * the menu header, and the back button is left unhandled.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Shared.Business.Components.Home.Main;
using Shared.Business.Storage;
using Shared.Business.Storage.Dao;

namespace Shared.Business.Components.Home.Book.HowTheme
{
    public class BookingFragmentByTheme
    {
        protected BookingFragmentViewModel ViewModel { get; }
        public BookingFragmentProperty Property => ViewModel.Property;
        protected BookingPageViewModel BookingPageViewModel => ViewModel.BookingPageViewModel;
        private ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

        public BookingFragmentByTheme(BookingFragmentViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        public virtual void SetHeaderView()
        {
            BookingPageViewModel.Header.SetMenuHeader();
        }

        public virtual void RenderGrid()
        {
            try
            {
                // A null region or route list makes the comparison false, which falls through to
                // history. For example, one route, or three routes with IsBookHomeRoute off, both
                // show history.
                if (ActiveBooked.ActiveRegion?.Routes?.Count > 1 && ViewModel.BookingConfig.IsBookHomeRoute)
                {
                    Property.ShowStepContent = true;
                    Property.StepContent = new RouteSelection(ViewModel, () => { ViewModel.UpdateViewWhenChangedRoute();});
                }
                else
                {
                    ShowAddressHistory();
                }
            }
            catch (Exception e)
            {
                Core.Log.Logger.Debug((object) "RenderGrid =>>>>>>>>>", e);
            }
        }

        protected void ShowAddressHistory()
        {
            var history = AddressHistoryDao.GetAddressHistory();
            // The step area is shown only when at least one history entry exists; when it is
            // hidden, the earlier StepContent is left in place.
            Property.ShowStepContent = history != null && history.Count > 0;
            if (Property.ShowStepContent)
            {
                Property.StepContent = new BookingHistoryView(ViewModel);
            }
        }

        public virtual bool OnBackButtonPressed()
        {
            return false;
        }
    }
}
