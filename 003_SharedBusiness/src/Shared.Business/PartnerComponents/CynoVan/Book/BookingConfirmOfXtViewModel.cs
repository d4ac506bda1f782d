/*
 * A booking screen view model that asks for a destination. It clears the stored destination when
 * built, takes a new one from the favourite location page or the address view, checks that the
 * pickup lies in a supported region, and then asks the booking process to show the confirm
 * fragment. The reload process is chosen from the navigation state flags. A quick-book notice is
 * shown once and hidden by a timer after ten seconds. BookingNowFragmentByRouteOfXt calls back
 * into IsOutRegion and ConfirmBookingProcess when the booking button is tapped.
 */
using System.Timers;
using Shared.Business.Components.HighlightLocation;
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.Form;
using Shared.Business.Models;
using Shared.Business.PartnerComponents.CynoVan.Book.HowRoute;
using Shared.Business.PartnerComponents.CynoVan.Book.Reload;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Utilities;
using Shared.Core;
using Shared.Core.Binary;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.CynoVan.Book
{
    public class BookingConfirmOfXtViewModel : BookingFragmentViewModel, IConfirmBookingProcess
    {
        public ConfirmBookingFragmentProperty ConfirmBookingProperty { get; private set; }
        public ConfirmBookingProcess ConfirmBookingProcess { get; private set; }
        public BookingConfirmOfXtProperty SelfProperty { get; }

        private Thickness _paddingTop;
        private Thickness _paddingBottom;
        private bool _isQuickBookNotifyVisible;
        /// <summary>
        /// Used only by ShowNotify to hide the notice later, and closed in OnReplace.
        /// </summary>
        private readonly Timer _timeoutHandler;

        public Thickness PaddingTop
        {
            get => _paddingTop;
            set => SetProperty(ref _paddingTop, value);
        }

        public Thickness PaddingBottom
        {
            get => _paddingBottom;
            set => SetProperty(ref _paddingBottom, value);
        }

        public bool IsQuickBookNotifyVisible
        {
            get => _isQuickBookNotifyVisible;
            set => SetProperty(ref _isQuickBookNotifyVisible, value);
        }

        public BookingConfirmOfXtViewModel()
        {
            // The screen always starts with no destination, so an address left over from an
            // earlier booking does not carry into this one.
            ActiveBooked.ResetDstAddress();

            SelfProperty = new BookingConfirmOfXtProperty
            {
                FavoriteLocationCommand = new DelegateCommand(() =>
                {
                    // The favourite page opens with the pickup as both its default and current
                    // address; choosing an entry runs BookCarWithFavouriteAddress.
                    PageMap.Next(new HighlightLocationPage(new HighlightLocationPageParams()
                    {
                        Callback = BookCarWithFavouriteAddress,
                        DefaultAddress = ActiveBooked.SrcAddress,
                        CurrentAddress = ActiveBooked.SrcAddress
                    }));
                }, 500),
                AccountCommand = new DelegateCommand(() => { PageMap.NavigationNextPage.ShowAccountDetailPage(); }, 500)
            };

            // The promotion tap uses ?. because ConfirmBookingProperty is only assigned after the
            // initializer and UpdatePromotion return. ConfirmBookingProcess is read at tap time,
            // so it is null until SetContent has run.
            ConfirmBookingProperty = new ConfirmBookingFragmentProperty
            {
                PromotionViewModel = new PromotionViewModel(() => ConfirmBookingProperty?.TappedPromotion(ConfirmBookingProcess))
            }.UpdatePromotion();
            _timeoutHandler = new Timer();
            InitPaddingTop();
        }

        /// <summary>
        /// Android gets a fixed padding of 8. Other platforms add the safe-area inset: a top inset
        /// of 44 gives a top padding of 52, and the bottom padding equals the bottom inset.
        /// </summary>
        private void InitPaddingTop()
        {
            if (AndroidVersion.Android)
            {
                PaddingTop = new Thickness(8);
                PaddingBottom = new Thickness(0);
            }
            else
            {
                var safe = NativeHelperService.Current.GetSafeAreaInset();
                PaddingTop = new Thickness(8, safe.Top + 8, 8, 8);
                PaddingBottom = new Thickness(0, 0, 0, safe.Bottom);
            }
        }

        /// <summary>
        /// Leaves the favourite page first, then builds the destination from the history entry. A
        /// blank formatted address falls back to the entry's name. UpdateToAddress then does the
        /// region check and the navigation.
        /// </summary>
        private async void BookCarWithFavouriteAddress(AddressHistory itemData)
        {
            PageMap.Back();
            ActiveBooked.DstAddress = new BaAddress
            {
                Name = itemData.AddressName,
                Lat = itemData.AddressLatitude,
                Lng = itemData.AddressLongitude,
                FormattedAddress = !string.IsNullOrWhiteSpace(itemData.FormatAddress) ? itemData.FormatAddress : itemData.AddressName
            };

            UpdateToAddress(ActiveBooked.DstAddress);
        }

        public override void InitCenterMarker(bool isMoveMap)
        {
            CenterMarkerViewModel = new Components.Home.Book.HowSrcAddress.PinModelViewModel(this);
        }

        protected override void PaddingMap(double width, double height)
        {
            // The width and height are ignored; the top padding is HeightView plus 10 and the
            // bottom padding is 64.
            MapManager.SetPaddingMap(new Thickness(0, HeightView + 10, 0, 64));
        }

        /// <summary>
        /// ConfirmBookingProcess is created before the base setup runs, so the promotion tap and
        /// the booking button find it set.
        /// </summary>
        protected override void SetContent()
        {
            ConfirmBookingProcess = new ConfirmBookingProcess(BookingPageViewModel, this);
            base.SetContent();
            BookingPageViewModel.Header.SetHideHeader();
            UpdateFullName();
            ShowNotify();
        }

        protected override void InitBookingFragmentNavigate(BookingFragmentParam param)
        {
            // The flags are tested in order, so BackFromViewCar wins when both are set; any other
            // state uses the start-loaded process.
            if (BitUtils.IsFlag(param.State, Storage.Constant.BookingFragmentByTrip.BackFromViewCar))
            {
                BookingFragmentProcessNone = new BookingConfirmOfXtProcessBackFromViewCar(this);
            }
            else if (BitUtils.IsFlag(param.State, Storage.Constant.BookingFragmentByTrip.BookAgainFromHistory))
            {
                BookingFragmentProcessNone = new BookingConfirmOfXtProcessBookAgainFromHistory(this);
            }
            else
            {
                BookingFragmentProcessNone = new Components.Home.Book.Reload.BookingFragmentProcessStartLoaded(this);
            }
        }

        public override void OnAppearView()
        {
            base.OnAppearView();
            UpdateFullName();
        }

        public void ShowNotify()
        {
            // IsFirstTime is cleared before the notice is shown, so later SetContent calls do not
            // show it again.
            if (!ActiveBooked.IsFirstTime)
            {
                return;
            }

            ActiveBooked.IsFirstTime = false;
            IsQuickBookNotifyVisible = true;
            // The notice hides itself after 10000 ms.
            _timeoutHandler.PostDelayed(() =>
            {
                IsQuickBookNotifyVisible = false;
            }, 10000);
        }

        protected override void OnReplace(MainViewModel mainViewModel)
        {
            // Closing the timer when this view is replaced stops a pending hide from touching the
            // notice later.
            _timeoutHandler.Close();
        }

        private void UpdateFullName()
        {
            // Shows the user's name, or the phone number when the name is null or whitespace.
            SelfProperty.FullName = !string.IsNullOrWhiteSpace(SessionStore.User.Name)
                ? SessionStore.User.Name
                : SessionStore.User.Phone;
        }

        protected override void InitBookingFragmentProperty()
        {
            Property = new BookingFragmentProperty
            {
                SrcAddressVm = new AddressLayoutViewModel(ShowViewSFromAddress),
                DstAddressVm = InitToAddressVm(),
                DstAddressVm2 = InitToAddressVm2(),
                RouteNotification = new LabelViewModel(null, 500) { IsVisible = false },
                MyLocationViewModel = new ViewViewModel(async () =>
                {
                    await TapMyLocationExecute();
                }, 500)
            };
        }

        protected override AddressLayoutViewModel InitToAddressVm()
        {
            // The right-hand button is wired to RightToAddressExecute but starts hidden.
            return new AddressLayoutViewModel(ShowViewSToAddress)
            {
                RightCommand = new DelegateCommand(RightToAddressExecute, 500),
                IsVisibleRight = false
            };
        }

        protected override void InitBookingByRoute()
        {
            // The property reuses the route helper's button, so both refer to the same view model.
            BookingByRoute = new BookingNowFragmentByRouteOfXt(this);
            Property.BookingButton = BookingByRoute.BookingButton;
        }

        protected override void InitRightToLeftView()
        {
        }

        protected override void RenderFooterView()
        {
        }

        /// <summary>
        /// Looks up data for the pickup coordinates. An empty result counts as out of region: a
        /// dialog naming the pickup's formatted address is shown and true is returned, and callers
        /// then stop.
        /// </summary>
        public bool IsOutRegion()
        {
            var filter = ActiveBooked.UpdateFullByLocation(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng);
            if (filter.Empty())
            {
                UnitDialog.Get().SetMessage(Strings.FooterNotSupportAreAddress.Formats(ActiveBooked.SrcAddress.FormattedAddress)).ShowAsync();
                return true;
            }

            return false;
        }
        
        /// <summary>
        /// The destination text and the end marker are set before the region check, so they stay
        /// visible even when the confirm step is refused.
        /// </summary>
        public override void UpdateToAddress(BaAddress address)
        {
            Property.SetToAddressText(UiUtils.UpdateAddress(address));
            MapManager.DrawEndMarker(address);
            if (IsOutRegion())
            {
                return;
            }

            BookingProcess.ShowConfirmFragment();
        }
    }

    /// <summary>
    /// A bindable holder for the user's display name and the favourite and account commands.
    /// </summary>
    public class BookingConfirmOfXtProperty : BindableBase
    {
        private string _fullName;

        public string FullName
        {
            get => _fullName;
            set => SetProperty(ref _fullName, value);
        }

        public DelegateCommand FavoriteLocationCommand { get; set; }

        public DelegateCommand AccountCommand { get; set; }
    }
}
