/*
 * Confirm-booking view model for GalteTix, built on the common one, that adds a wallet balance,
 * extra services (utilities) and booking for another person. The constructor sets the
 * book-for-other indicator from ActiveBooked.OtherUser, puts a default driver note in place of an
 * empty one, then builds the wallet and utilities view models. Chosen utilities live in
 * ActiveBooked.UtilitiesServices: the popup is filled from the server's active utilities merged
 * with that list, and confirming writes the list back, refreshes the count label and re-checks
 * price and sale-off code. The wallet balance is reloaded from the member card in SetContent and
 * on tap, and each appearance puts FavoriteAddressView in the footer.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Confirm.BookOtherUser;
using Shared.Business.Components.Home.Main;
using Shared.Business.Form;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Utilities;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Connect.Controller.Core;
using Shared.Connect.Controller.Wallet;
using Shared.Connect.Http;
using Shared.Connect.Http.Core;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Syncfusion.DataSource.Extensions;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.GalteTix.Book
{
    public class BookingConfirmFragmentGalteTixViewModel : Components.Home.BookConfirm.BookingConfirmFragmentViewModel
    {
        private IconTextViewModel<double> _walletViewModel;
        private LabelViewModel<int> _utilitiesViewModel;
        public IconTextViewModel<double> WalletViewModel { get => _walletViewModel;
            private set => SetProperty(ref _walletViewModel, value); }
        public LabelViewModel<int> UtilitiesViewModel { get => _utilitiesViewModel; set => SetProperty(ref _utilitiesViewModel, value); }

        public BookingConfirmFragmentGalteTixViewModel()
        {
            // The phone decides both the indicator's text and its active colour; with no other
            // user the text is "0" and the colour inactive.
            UpdateBookForOther(ActiveBooked.OtherUser?.Phone, !string.IsNullOrEmpty(ActiveBooked.OtherUser?.Phone));

            // Only an empty or whitespace note gets the default text, so a note the customer
            // already typed is kept.
            if (string.IsNullOrWhiteSpace(ConfirmBookingProperty.NoteViewModel.Text))
            {
                ConfirmBookingProperty.NoteViewModel.Text = Strings.ConfirmOrderRecvDriverNoteHolder;
            }

            InitWalletUtility();
            InitUtilities();
        }
        protected override AddressLayoutViewModel InitToAddressVm()
        {
            // A new first destination makes the current promotion reset before price and sale-off
            // code are checked again; the right "+" button starts hidden.
            return new AddressLayoutViewModel(() => { Property.ShowSearchDstAddress(MapManager, ActiveBooked, async () => { ResetPromotionByUpdateToAddress(); await CheckPriceAndSaleOffCode(); }); })
            {
                RightCommand = new DelegateCommand(() =>
                { Property.TapRightDstAddressExecute(MapManager, ActiveBooked, async () => { await CheckPriceAndSaleOffCode(); }); }), IsVisibleRight = false,
                LeftIcon = "\uF3C5", RightIcon = "\uF067",
                LeftIconOver = string.Empty
            };
        }

        protected override AddressLayoutViewModel InitToAddressVm2()
        {
            // The second destination starts hidden; its right button removes it, and both search
            // and removal re-check price and sale-off code.
            return new AddressLayoutViewModel(() =>
            {
                Property.ShowSearchDstAddress2(MapManager, ActiveBooked, async () => { await CheckPriceAndSaleOffCode(); });
            })
            {
                RightCommand = new DelegateCommand(() =>
                    { Property.RemoveDstAddress2Execute(MapManager, ActiveBooked, async () => { await CheckPriceAndSaleOffCode(); }); }),
                IsVisible = false
            };
        }
        protected void InitWalletUtility()
        {
            // The label starts from the balance cached in the session (0 when there is no member
            // card) and a tap reloads it with the wait indicator; it is hidden when
            // UiUtils.iOSReviewer returns true for the session user.
            IconTextViewModel<double> vm = new IconTextViewModel<double>(async () =>
                {
                    await RefreshWalletMoney(true);
                })
                {
                    Text = SessionStore.Current.MemberCardModel?.CurrentMoney ?? 0,
                    IsVisible = !UiUtils.iOSReviewer(SessionStore.User)
                };

            WalletViewModel = vm;
        }

        private void InitUtilities()
        {
            // Tapping the label opens the utilities popup; the starting number comes from the
            // services already on the booking.
            UtilitiesViewModel = new LabelViewModel<int>(ShowUtilitiesPage);

            Update(ActiveBooked.UtilitiesServices);
        }

        /// <summary>
        /// The label shows the sum of Amount over all services, not how many kinds: amounts 2 and 1
        /// show 3 in the primary colour, and an empty list shows 0 in grey.
        /// </summary>
        private void Update(System.Collections.Generic.List<UtilitiesService> utilitiesServices)
        {
            if (utilitiesServices.Empty())
            {
                UtilitiesViewModel.Text = 0;
                UtilitiesViewModel.TextColor = Colors.GalteTixColorGray;
            }
            else
            {
                UtilitiesViewModel.TextColor = Shared.Core.Resources.Colors.Primary;
                UtilitiesViewModel.Text = utilitiesServices.Sum(model => model.Amount);
            }
        }

        private async void BookForOtherTapExecute()
        {
            // The book-for-other setting is fetched on each tap; when it is off, the other user is
            // cleared and the indicator reset before returning.
            var getUserBookForOtherRes = await OtherBookingUtils.GetUserBookForOtherConfig();
            if (!getUserBookForOtherRes.IsBookForOtherEnable)
            {
                Toast.Show(Strings.AccountDoesNotAllowBookForOther);
                ActiveBooked.ResetOtherUser();
                UpdateBookForOther();
                return;
            }

            // The current other user is edited in place if there is one, else a new one; either
            // way it is marked to pay with card.
            var user = ActiveBooked.OtherUser ?? new User();
            user.IsPayWithCard = true;
            PageMap.Next(new BookForOtherPage(new BookForOtherParam()
            {
                Model = user,
                IsEditable = getUserBookForOtherRes.IsBookForOtherEditable,
                CancelAction = () =>
                {
                    ActiveBooked.ResetOtherUser();
                    UpdateBookForOther();
                },
                AcceptAction = model =>
                {
                    ActiveBooked.OtherUser = model;
                    UpdateBookForOther(model.Phone, !string.IsNullOrEmpty(model.Phone));
                    PageMap.Back();
                }
            }));
        }

        public void UpdateBookForOther(string text = "", bool active = false)
        {
            // The indicator is created once, on the first call, with its visibility taken from
            // ConfirmConfig.IsOtherBook.
            if (ConfirmBookingProperty.BookForOther == null)
            {
                ConfirmBookingProperty.BookForOther = new ConfirmIconTextViewModel(BookForOtherTapExecute)
                {
                    IsVisible = ConfirmBookingProperty.ConfirmConfig.IsOtherBook
                };
            }

            // The text is a flag, "1" when a phone was given and "0" when not, never the phone
            // itself.
            ConfirmBookingProperty.BookForOther.Text = string.IsNullOrWhiteSpace(text) ? "0" : "1";
            ConfirmBookingProperty.BookForOther.ActiveColor(active);
        }

        protected async void ShowUtilitiesPage()
        {
            // Only active utilities are requested; a missing Data, a missing list or an empty list
            // counts as no result, and both that and an error show the same toast.
            await new GetActiveUtilitiesController()
                .IsWaiting(true)
                .OnSubscribe(new GetActiveUtilitiesRequest()
                {
                    IsCheckActive = true
                })
                .IsNoResult(res=>res.Data?.Utilities?.Empty() ?? true)
                .OnNoResult(res =>
                {
                    Toast.Show(Strings.NoUtility);
                })
                .OnError((i, response) =>
                {
                    Toast.Show(Strings.NoUtility);
                }).OnComplete(async res =>
                {
                    ObservableCollection<UtilityItemViewModel> list;
                    if (ActiveBooked.UtilitiesServices.Empty())
                    {
                        list = res.Utilities.Select(item => new UtilityItemViewModel(item)).ToObservableCollection();
                    }
                    else
                    {
                        // Each offered utility takes the Amount of the chosen service with the
                        // same ServerId, others start at 0; chosen services the server no longer
                        // offers drop out of the list.
                        list = res.Utilities.Select(item =>
                        {
                            var selected = ActiveBooked.UtilitiesServices.FirstOrDefault(model => model.ServerId == item.Id);
                            return selected == null ? new UtilityItemViewModel(item) : new UtilityItemViewModel(item) {Amount = selected.Amount};
                        }).ToObservableCollection();
                    }
                    await LfPopupPage.Show(new UtilitiesPopup(new UtilitiesModalParam()
                    {
                        List = list,
                        Callback = ConfirmUtilities
                    }));
                });
        }


        private async void ConfirmUtilities(ObservableCollection<UtilityItemViewModel> list)
        {
            // The popup is dismissed before the choice is stored, so the label and price update
            // behind no popup.
            await LfPopupPage.DismissAll();

            // The stored list is replaced whole, keeping only items with an amount above 0; an
            // item set back to 0 is removed from the booking.
            ActiveBooked.UtilitiesServices = list.Where(model => model.Amount > 0).Select(item => new UtilitiesService()
                {
                    ServerId = item.Model.Id,
                    Name = item.Model.UtilityName,
                    Price = item.Model.UtilityPrice,
                    TotalPrice = item.TotalPrice,
                    Details = item.Model.UtilityDetails,
                    Amount = item.Amount
                })
                .ToList();

            Update(ActiveBooked.UtilitiesServices);
            await CheckPriceAndSaleOffCode();
        }

        private async Task RefreshWalletMoney(bool isWaiting)
        {
            // A null result leaves the label and session as they were.
            var res = await BookingUtils.GetMemberCard(isWaiting);
            if (res == null) return;
            if (res.Status == CardPaymentStatus.Active)
            {
                WalletViewModel.Text = res.CurrentMoney;
                // The label keeps the double balance while the session card stores it cast to int,
                // so 1500.75 is cached as 1500.
                SessionStore.Current.MemberCardModel = new MemberCardModel()
                {
                    CurrentMoney = (int)res.CurrentMoney
                };
            }
            else
            {
                // An unmapped status falls back to the generic unsuitable-card message; a card not
                // in the white list gets a dialog, every other status a toast.
                var error = BookingUtils.MapCardPaymentStatus.TryGet(res.Status) ?? Strings.MemberCardNotSuitable;

                if (res.Status == CardPaymentStatus.CardNotInWhiteList)
                {
                    UnitDialog.Get().SetMessage(error).ShowAsync();
                }
                else
                {
                    Toast.Show(error);
                }
            }
        }

        protected override void RenderFooterView()
        {
            // Called on each appearance, so the footer is a fresh FavoriteAddressView every time
            // the page shows.
            Property.StepContent = new FavoriteAddressView(this);
            Property.ShowStepContent = true;
        }

        protected override async void SetContent()
        {
            base.SetContent();
            // The balance is reloaded here without the wait indicator, unlike a tap on the wallet.
            await RefreshWalletMoney(false);
        }

        public override void OnAppearView()
        {
            base.OnAppearView();
            RenderFooterView();
        }
    }
}
