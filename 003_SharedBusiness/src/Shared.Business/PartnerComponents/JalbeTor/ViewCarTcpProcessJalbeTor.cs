/*
 * Customises what happens when no car is found for a booking, based on the favourite companies
 * used for that booking. GetFavCompany records those favourite company keys in _favCompany, and
 * CancelBookingWhenNoCar later reads the field to decide which dialog to show. The retry paths set
 * ActiveBooked.IsRetryOtherCompany, which makes the next GetFavCompany call return an empty list.
 */
using System.Collections.Generic;
using Shared.Business.Components.Dashboard;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.ViewCar.TcpProcess;
using Shared.Business.Config;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Connect.Tcp.Reader;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Widget;
using static Shared.Business.Storage.SessionStore;
using Strings = Shared.Business.Resources.Strings;

namespace Shared.Business.PartnerComponents.JalbeTor
{
    public class ViewCarTcpProcessJalbeTor : ViewCarTcpProcess
    {
        /// <summary>
        /// This field is null until GetFavCompany runs, and a null value sends a no-car cancel down
        /// the all-companies path.
        /// </summary>
        private List<int> _favCompany;
        public ViewCarTcpProcessJalbeTor(BookingPageViewModel viewModel) : base(viewModel)
        {
        }

        protected override void CancelBookingWhenNoCar(OperatorCancelMessage2151 cancelMessage = null)
        {
            // The all-companies path is chosen when any top-level company (ParentId 0) has a
            // non-Normal type, or when no favourite keys were recorded.
            var hasAllCompanies = Current.Companies.Find(company => company.CompanyType != CompanyType.Normal && company.ParentId == 0) != null;
            bool isFavoriteAll = hasAllCompanies || _favCompany == null || _favCompany.Count == 0;
            if (isFavoriteAll)
            {
                CancelBookingWhenNoCarWithAll(cancelMessage);
            }
            else
            {
                CancelBookingWhenNoCarWithFavorite();
            }
        }

        protected async virtual void CancelBookingWhenNoCarWithAll(OperatorCancelMessage2151 cancelMessage = null)
        {
            // The operator's message is used when it is present; otherwise a formatted text naming
            // the booked company's reputation is shown.
            string message = string.IsNullOrWhiteSpace(cancelMessage?.Message) ? string.Format(Strings.ReLoginFailOperatorCancelNotCarInfo, ActiveBooked.Company.Reputation) : cancelMessage.Message;
            // Any open popups are dismissed before the dialog is shown.
            await LfPopupPage.DismissAll();
            await PairDialog.Get()
                .SetCloseWhenBackgroundIsClicked(false)
                .SetMessage(message)
                .SetCancelLabel(Strings.BtnOut).SetCancelAction(popup =>
                {
                    ShowBookTaxiFragmentByNoCar(BookingFragmentByTrip.BackFromViewCarWhenNoCar);
                }).SetAcceptLabel(Strings.BtnBookAgain).SetAcceptAction(popup =>
                {
                    BookOtherCompany();
                }).Show();
        }

        protected async virtual void CancelBookingWhenNoCarWithFavorite()
        {
            // This dialog offers three choices: leave, retry only the favourite companies, or book
            // with other companies.
            await TripleDialog.Get()
                .SetCloseWhenBackgroundIsClicked(false)
                .SetHorizontal(false)
                .SetMessage(Strings.NoCarWithFavoriteCompany)
                .SetAskLabel(Strings.BtnOut).SetAskAction(popup =>
                {
                    ShowBookTaxiFragmentByNoCar(BookingFragmentByTrip.BackFromViewCarWhenNoCar);
                }).SetCancelLabel(Strings.BtnBookFavoriteCompany).SetCancelAction(popup =>
                {
                    RetryFavoriteCompany();
                }).SetAcceptLabel(Strings.BtnBookOtherCompany).SetAcceptAction(popup =>
                {
                    RetryOtherCompany();
                }).Show();
        }

        protected void BookOtherCompany()
        {
            // The promotion is cleared and the flag is set before retrying, so that GetFavCompany
            // returns no favourites on the retry.
            ActiveBooked.ResetPromotion();
            ActiveBooked.IsRetryOtherCompany = true;
            RetryBooking(false, true);
        }

        protected void RetryFavoriteCompany()
        {
            // Clearing the flag makes GetFavCompany rebuild the favourite list from the active
            // route's companies.
            ActiveBooked.IsRetryOtherCompany = false;
            RetryBooking(false, false);
        }

        protected async void RetryOtherCompany()
        {
            // A valid promotion triggers a warning that the code will not apply. Accepting
            // continues with BookOtherCompany, which resets the promotion; leaving cancels back to
            // the booking screen.
            if (ActiveBooked.IsValidPromotion())
            {
                string messagePromotion = Strings.PromotionCodeNotApplyTrip.Formats(ActiveBooked.PromotionStore.Code);
                await PairDialog.Get().SetCloseWhenBackgroundIsClicked(false).SetMessage(messagePromotion).SetCancelLabel(Strings.BtnOut)
                    .SetCancelAction(popup =>
                    {
                        ShowBookTaxiFragmentByCancel();
                    }).SetAcceptLabel(Shared.Core.Resources.Strings.BtnOk).SetAcceptAction(popup =>
                    {
                        BookOtherCompany();
                    }).Show();
            }
            else
            {
                BookOtherCompany();
            }
        }

        public override List<int> GetFavCompany()
        {
            // A fresh list replaces any earlier one on every call.
            _favCompany = new List<int>(1);
            if (ActiveBooked.IsRetryOtherCompany)
            {
                return _favCompany;
            }
            // The list collects the CompanyKey of each company marked Favorite among those
            // returned by the current fragment's route filter.
            BookingPageViewModel.NextFragment.CompaniesByActiveRoute().ForEach(company =>
            {
                if (company.CompanyType == CompanyType.Favorite)
                {
                    _favCompany.Add(company.CompanyKey);
                }
            });

            return _favCompany;
        }
    }
}
