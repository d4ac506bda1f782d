/*
 * Drives the booking-confirmation screen: it picks the company for the trip, shows it, and
 * re-checks the price and promotion code when the company or a destination changes. SetContent
 * picks a company through InitFavoriteCompanyInfo and passes it to UpdateCompanyToView. That
 * method stores the company on ActiveBooked and runs the price check when a promotion or distance
 * is valid. The favorite-company popup reports the user's choice through the same
 * UpdateCompanyToView path. Each destination address view model calls the base class price check
 * after its edit completes. The utilities modal writes the note the user accepts back to
 * ActiveBooked.Comment.
 */
using Rg.Plugins.Popup.Pages;
using Shared.Business.Components.Home.BookConfirm;
using Shared.Business.Components.Home.Book.HowSrcAddress;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.Form;
using Shared.Business.PartnerComponents.JalbeTor;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Business.Storage.Dao;
using Shared.Connect.Constant;
using Shared.Connect.Controller.OrderTrip;
using Shared.Core.Dependency;
using Shared.Core.MVVM;
using Shared.Core.Widget;
using Syncfusion.XForms.Border;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Application = Xamarin.Forms.Application;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Book
{
    public class BookingConfirmFragmentJalbeTor2023ViewModel : BookingConfirmFragmentViewModel
    {
        public FavoriteCompanyModel FavoriteCompanyModel
        {
            get => _favoriteCompanyModel;
            set => SetProperty(ref _favoriteCompanyModel, value);
        }
        public DelegateCommand PaymentMethodCommand { get; set; }
        public LabelViewModel<int> UtilitiesViewModel
        {
            get => _utilitiesViewModel;
            set => SetProperty(ref _utilitiesViewModel, value);
        }

        private FavoriteCompanyModel _favoriteCompanyModel;
        private Shared.Core.MVVM.LabelViewModel<int> _utilitiesViewModel;

        public BookingConfirmFragmentJalbeTor2023ViewModel()
        {
            // The popup lists only the companies NextFragment returns for the active route, and
            // its callback goes through UpdateCompanyToView, so a manual pick gets the same
            // storage and price check as the initial choice.
            FavoriteCompanyModel = new FavoriteCompanyModel(() =>
            {
                LfPopupPage.ShowAsync(new FavoriteCompanyPopup(new FavoriteCompanyParam
                {
                    Companies = NextFragment.CompaniesByActiveRoute(),
                    CallBack = UpdateCompanyToView
                }));
            });

            PaymentMethodCommand = new DelegateCommand(() =>
            {
            });

            InitUtilities();
        }

        protected override ConfirmBookingFragmentProperty InitConfirmBookingProperty()
        {
            // Both lambdas read ConfirmBookingProperty when tapped, not when built, and the
            // null-conditional skips the action if it is unset at that moment.
            return new ConfirmBookingFragmentProperty
            {
                PromotionViewModel = new PromotionViewModel(TappedPromotion),
                CallButton = new LabelViewModel(() =>
                {
                    ConfirmBookingProperty?.CallCompany(NextFragment);
                })
            };
        }

        /// <summary>
        /// isMoveMap is not used here; every call replaces the center marker with a new
        /// PinModelViewModel bound to this view model.
        /// </summary>
        public override void InitCenterMarker(bool isMoveMap)
        {
            CenterMarkerViewModel = new PinModelViewModel(this);
        }

        private void TappedPromotion()
        {
            ConfirmBookingProperty?.TappedPromotion(ConfirmBookingProcess);
        }

        private void UpdateCompanyToView(Company company)
        {
            FavoriteCompanyModel
                .UpdateWhenSelected(company)
                .UpdateDesc(company);
            // ActiveBooked.Company is set before the check below, so the price request is issued
            // after the booking holds the new company.
            ActiveBooked.Company = company;

            // The price is re-checked only when a promotion or a distance is valid; otherwise the
            // company changes with no server call.
            if (ActiveBooked.IsValidPromotion() || ActiveBooked.IsValidDistance())
            {
                CheckPriceAndSaleOffCode();
            }
        }

        /// <summary>
        /// Re-checks with the current promotion code, if any, and no address change. When the
        /// server reports the code is not applicable, the booking's promotion is reset to an empty
        /// PromotionStore and the promotion view is refreshed to match.
        /// </summary>
        private async void CheckPriceAndSaleOffCode()
        {
            CheckPriceAndSaleOffCodeRequestV5 request = BookingUtils.GetCheckPriceAndSaleOffCodeRequestV5(PromotionActionType.Default,
                ConfirmBookingProperty.PromotionViewModel.PromotionStore?.Code);

            PriceAndSaleOffCodeParam param = new PriceAndSaleOffCodeParam
            {
                IsWaitingDialog = true,
                IsChangeAddress = false,
                CallSuccess = isApplicable =>
                {
                    if (!isApplicable)
                    {
                        ActiveBooked.PromotionStore = new PromotionStore();
                        ConfirmBookingProperty.PromotionViewModel.Update(ActiveBooked.PromotionStore);
                    }
                }
            };
            await ConfirmBookingProcess.CheckPriceAndSaleOffCode(param, request);
        }

        private void InitUtilities()
        {
            UtilitiesViewModel = new LabelViewModel<int>(ShowUtilitiesPage)
            {
                TextColor = Resources.Colors.JalbeTorColorGray
            };
        }

        protected override AddressLayoutViewModel InitToAddressVm()
        {
            var viewModel = new AddressLayoutViewModel(() =>
            {
                Property.ShowSearchDstAddress(MapManager, ActiveBooked, async () =>
                {
                    // This two-argument overload belongs to the base class, not the private method
                    // above, and runs only after the destination search finishes.
                    await CheckPriceAndSaleOffCode(PromotionActionType.Default, true);
                });
            });

            viewModel.RightCommand = new DelegateCommand(() =>
            {
                Property.TapRightDstAddressExecute(MapManager, ActiveBooked, async () =>
                {
                    await CheckPriceAndSaleOffCode(PromotionActionType.Default, true);
                });
            });
            // The right button starts hidden on the first destination row, though its command is
            // still wired.
            viewModel.IsVisibleRight = false;
            viewModel.LeftIcon = "\uF3C5";
            viewModel.RightIcon = "\uF067";
            viewModel.LeftIconOver = string.Empty;
            return viewModel;
        }

        protected override AddressLayoutViewModel InitToAddressVm2()
        {
            var viewModel = new AddressLayoutViewModel(() =>
            {
                Property.ShowSearchDstAddress2(MapManager, ActiveBooked, async () =>
                {
                    await CheckPriceAndSaleOffCode(PromotionActionType.Default, true);
                });
            });

            viewModel.RightCommand = new DelegateCommand(() =>
            {
                // Removing the second destination also re-runs the price check, since the route
                // and distance change.
                Property.RemoveDstAddress2Execute(MapManager, ActiveBooked, async () =>
                {
                    await CheckPriceAndSaleOffCode(PromotionActionType.Default, true);
                });
            });
            // The second destination row starts hidden.
            viewModel.IsVisible = false;
            return viewModel;
        }

        protected override void SetContent()
        {
            base.SetContent();
            Company bestCompany = InitFavoriteCompanyInfo();
            UpdateCompanyToView(bestCompany);
        }

        /// <summary>
        /// Picks the company to show, in this order: one named by the promotion's CompanyIds, a
        /// Favorite parent, any Favorite, any parent, then the first company. Company list order
        /// wins over id order: with CompanyIds [7, 3] and companies keyed 3, 5, 7, company 3 is
        /// chosen. Only the promotion and last fallback paths rewrite CompanyType in storage; the
        /// Favorite lookups return unchanged.
        /// </summary>
        private Company InitFavoriteCompanyInfo()
        {
            if (ActiveBooked.PromotionStore?.CompanyIds != null &&
                ActiveBooked.PromotionStore.CompanyIds.Count > 0)
            {
                Company favoriteCompany = null;
                foreach (Company company in SessionStore.Current.Companies)
                {
                    foreach (int companyId in ActiveBooked.PromotionStore.CompanyIds)
                    {
                        if (companyId == company.CompanyKey)
                        {
                            favoriteCompany = company;
                            break;
                        }
                    }

                    if (favoriteCompany != null) break;
                }

                if (favoriteCompany != null)
                {
                    // Marks the chosen company and every child whose ParentId is its key as
                    // Favorite and all others Default, saving each through CompanyDao so the marks
                    // persist beyond this screen.
                    foreach (Company company in SessionStore.Current.Companies)
                    {
                        company.CompanyType = company.CompanyKey == favoriteCompany.CompanyKey ||
                                              company.ParentId == favoriteCompany.CompanyKey
                            ? CompanyType.Favorite
                            : CompanyType.Default;
                        CompanyDao.Update(company);
                    }

                    return favoriteCompany;
                }
            }

            Company bestCompany = SessionStore.Current.Companies.FirstOrDefault(company =>
                company.CompanyType == CompanyType.Favorite && company.IsParent());
            if (bestCompany != null)
                return bestCompany;

            bestCompany = SessionStore.Current.Companies.FirstOrDefault(company =>
                company.CompanyType == CompanyType.Favorite);
            if (bestCompany != null)
                return bestCompany;

            // Indexing [0] assumes SessionStore.Current.Companies is non-empty; an empty list
            // throws here.
            bestCompany = SessionStore.Current.Companies.FirstOrDefault(company => company.IsParent())
                          ?? SessionStore.Current.Companies[0];

            // Same marking as the promotion path, so the next call finds this company through the
            // Favorite-parent lookup.
            foreach (Company company in SessionStore.Current.Companies)
            {
                company.CompanyType = company.CompanyKey == bestCompany.CompanyKey ||
                                      company.ParentId == bestCompany.CompanyKey
                    ? CompanyType.Favorite
                    : CompanyType.Default;
                CompanyDao.Update(company);
            }

            return bestCompany;
        }

        protected override void UpdateNotifyContentByRoute()
        {
            string notifyContent = ActiveBooked.Route.RouteOption.NotifyContent;
            bool isHasNotifyContent = !string.IsNullOrWhiteSpace(notifyContent);

            // The notification is always shown, and the route's own text is used only for IsVn
            // sessions with non-blank content. Otherwise it shows the shared RouteNotifyContent
            // string.
            Property.RouteNotification.IsVisible = true;
            if (isHasNotifyContent && SessionStore.IsVn)
            {
                Property.RouteNotification.Text = notifyContent;
            }
            else
            {
                Property.RouteNotification.Text = Resources.Strings.RouteNotifyContent;
            }
        }

        /// <summary>
        /// Overridden with no body and no base call, so the base implementation does not run on
        /// this screen.
        /// </summary>
        protected override void InitTopRightView()
        {
        }

        /// <summary>
        /// Empty for the same reason: nothing from the base footer rendering runs here.
        /// </summary>
        protected override void RenderFooterView()
        {
        }

        private async void ShowUtilitiesPage()
        {
            // The keyboard is closed before the modal is pushed so it does not remain over the
            // modal.
            NativeHelperService.Current.CloseKeyboard();

            await PageMap.Navigation.PushModalAsync(new BookingUtilitiesModal(new BookingUtilitiesParam
            {
                AcceptNote = s => { ActiveBooked.Comment = s; }
            }));
        }

        protected override void RightToAddressExecute()
        {
            // The second destination is cleared before the base handles the first destination's
            // right button, so the base works on a booking with a single destination.
            Property.ClearDstAddress2(ActiveBooked);
            base.RightToAddressExecute();
        }
    }
}
