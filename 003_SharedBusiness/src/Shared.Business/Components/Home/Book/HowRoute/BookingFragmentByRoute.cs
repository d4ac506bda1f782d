/*
 * Supplies the route-specific behaviour of the booking screen in three variants: taxi (the base
 * class), single delivery and multi-order delivery. Each constructor calls the virtual Init, which
 * tells NextFragment which route kind to use and builds BookingButton, whose tap runs the
 * variant's BookingTrip. Map location changes reach ActiveBooked through UpdateRouteBySourceAdd
 * and UpdateLandmarkRouteVehicle, which both delivery variants narrow to a no-op and an
 * always-supported landmark view. The multi-order variant also keeps a cart view model fed by
 * SessionStore messages and sends confirmed orders to the order list page.
 */
using System;
using System.Threading.Tasks;
using Shared.Business.Components.Branch.Delivery;
using Shared.Business.Components.Branch.DeliveryMulti;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Resources;
using FontFamilyCore = Shared.Business.Resources.FontFamilyCore;
using Strings = Shared.Business.Resources.Strings;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Business.Utilities;
using Shared.Core.Dialog;
using Shared.Core.Constant;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Data.Constant;
using Xamarin.Forms;

namespace Shared.Business.Components.Home.Book.HowRoute
{
    public class BookingFragmentByRoute
    {
        protected BookingFragmentViewModel ViewModel { get; }
        protected ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;
        public LabelLabelViewModel<string, string, View> BookingButton { get; set; }

        /// <summary>
        /// ViewModel is assigned before Init is called, so overrides can read it. Because Init is
        /// virtual, a subclass override runs here, before that subclass's own constructor body.
        /// </summary>
        public BookingFragmentByRoute(BookingFragmentViewModel viewModel)
        {
            ViewModel = viewModel;
            Init(viewModel);
        }

        protected virtual void Init(BookingFragmentViewModel viewModel)
        {
            viewModel.NextFragment.SetTaxiRoute(viewModel.BookingPageViewModel);
            // The button's action calls BookingTrip virtually, so each subclass gets its own
            // booking flow without rebuilding the button.
            BookingButton = new LabelLabelViewModel<string, string, View>(() => { BookingTrip(); })
            {
                Text = Resources.Strings.BookTaxiBtn
            };
            // The button view is created only after NextFragment has been given the route kind on
            // the line above.
            BookingButton.Model = viewModel.NextFragment.CreateBookingButtonView(BookingButton);
        }

        /// <summary>
        /// The taxi variant ignores the scheduled order argument and goes straight to the confirm
        /// step.
        /// </summary>
        public virtual void BookingTrip(ScheduleOrder t = null)
        {
            ViewModel.BookingProcess.ShowConfirmFragment();
        }

        public virtual void UpdateRouteBySourceAdd(double lat, double lng, Action callback = null)
        {
            ActiveBooked.UpdateRouteBySourceAdd(lat, lng, callback);
        }

        /// <summary>
        /// Asks ActiveBooked for the route vehicles at the point. A non-empty result shows the
        /// landmark-supported view and returns true, and an empty one shows the not-supported view
        /// and returns false. The callback refreshes the view whenever ActiveBooked invokes it
        /// after a route change.
        /// </summary>
        public virtual bool UpdateLandmarkRouteVehicle(double lat, double lng)
        {
            var routeVehicles = ActiveBooked.UpdateFullByLocation(lat, lng, () =>
            {
                ViewModel.UpdateViewWhenChangedRoute();
            });
            if (!routeVehicles.Empty())
            {
                ViewModel.BookingProcess.ShowLandmarkSupportView(lat, lng);
                return true;
            }

            ViewModel.BookingProcess.ShowLandmarkNotSupportView();
            return false;
        }

        /// <summary>
        /// Neither the base class nor the single delivery variant assigns this, so it stays null;
        /// only the multi-order variant builds a cart view.
        /// </summary>
        public virtual View ShoppingCardView { get; }
    }

    public class
        BookingFragmentByRouteOfDelivery : BookingFragmentByRoute
    {
        public BookingFragmentByRouteOfDelivery(BookingFragmentViewModel viewModel) : base(viewModel)
        {
        }

        protected override void Init(BookingFragmentViewModel viewModel)
        {
            // Same steps as the taxi Init, but with the delivery route and the delivery button
            // text.
            viewModel.NextFragment.SetDeliveryRoute(ViewModel.BookingPageViewModel);
            BookingButton = new LabelLabelViewModel<string, string, View>(() => { BookingTrip(); })
            {
                Text = Resources.Strings.DeliveryButton
            };
            BookingButton.Model = viewModel.NextFragment.CreateBookingButtonView(BookingButton);
        }

        public override void BookingTrip(ScheduleOrder t = null)
        {
            // Booking stops with a short toast when the route offers no vehicle types, whether the
            // list is null or empty; otherwise the order confirm fragment opens.
            var vehicleTypes = ActiveBooked.GetVehiclesInRoute();
            if (vehicleTypes == null || vehicleTypes.Count == 0)
            {
                Toast.Show(Strings.NoServiceTypeToOrder, ToastDuration.Short);
                return;
            }

            ViewModel.BookingProcess.ShowConfirmOrderFragment();
        }

        /// <summary>
        /// The callback is never invoked here, so callers that wait on it get no call.
        /// </summary>
        public override void UpdateRouteBySourceAdd(double lat, double lng, Action callback = null)
        {
            // Can not update by source address
        }

        /// <summary>
        /// Every point is treated as supported: the landmark view is shown and true is returned
        /// without asking ActiveBooked for vehicles.
        /// </summary>
        public override bool UpdateLandmarkRouteVehicle(double lat, double lng)
        {
            ViewModel.BookingProcess.ShowLandmarkSupportView(lat, lng);
            return true;
        }

        public override View ShoppingCardView { get; }
    }

    public class BookingFragmentByRouteOfDeliveryMulti :
        BookingFragmentByRoute
    {
        public LabelViewModel<int> ShoppingCardVm { get; set; }

        /// <summary>
        /// By the time this body runs, the base constructor has already called Init, so
        /// ShoppingCardVm exists before the handlers that write to it are registered.
        /// </summary>
        public BookingFragmentByRouteOfDeliveryMulti(BookingFragmentViewModel viewModel) : base(viewModel)
        {
            MessagingCenter.Unsubscribe<SessionStore>(this, "AddToCard");
            // The AddToCard message carries the new cart count, which becomes the cart view
            // model's Text.
            MessagingCenter.Subscribe<SessionStore, int>(
                this, "AddToCard",
                (sender, i) => { ShoppingCardVm.Text = i; });
            MessagingCenter.Unsubscribe<SessionStore>(this, "BookOrderNow");
            // BookOrderNow navigates back to this booking page, found by the page view model's Id.
            MessagingCenter.Subscribe<SessionStore>(
                this, "BookOrderNow",
                (sender) =>
                {
                    Core.Log.Logger.Debug("MessagingCenter MessagingCenterKey.BookOrderNow ",
                        $"ViewModel.BookingPageViewModel.Id = {ViewModel.BookingPageViewModel.Id}");
                    PageUtils.GoToPage(ViewModel.BookingPageViewModel.Id);
                }
            );
        }

        protected override void Init(BookingFragmentViewModel viewModel)
        {
            viewModel.NextFragment.SetDeliveryRoute(ViewModel.BookingPageViewModel);
            BookingButton = new LabelLabelViewModel<string, string, View>(() => { BookingTrip(); })
            {
                Text = Resources.Strings.DeliveryButton
            };
            BookingButton.Model = viewModel.NextFragment.CreateBookingButtonView(BookingButton);
            // The cart view model opens the order list when tapped and starts with the stored
            // order count for the current user's phone.
            ShoppingCardVm = new LabelViewModel<int>(() =>
            {
                PageMap.Next(new OrderListPage());
            }, 500)
            {
                Text = ScheduleOrderDao.Count(SessionStore.User.Phone)
            };
        }

        public override void BookingTrip(ScheduleOrder t = null)
        {
            // When the booking process rejects the order, the method returns without opening
            // confirmation.
            if (!ViewModel.BookingProcess.IsValidateOrderBeforeToConfirm())
            {
                return;
            }

            // The confirm page gets t as the order being edited, if any, plus two callbacks.
            // Adding to the cart goes back from the confirm page and then opens the order list.
            // Booking now opens the order list and, after a one-second delay, removes this booking
            // page by its Id.
            PageMap.Next(new OrderConfirmPage(new ConfirmFragmentParam
            {
                OldScheduleOrder = t,
                AddToCard = async (type, order) =>
                {
                    await PageMap.GoBack();
                    PageMap.Next(new OrderListPage());
                },
                BookNow = async (order) =>
                {
                    PageMap.Next(new OrderListPage());
                    await Task.Delay(1000);
                    PageUtils.RemoveCenterPage(ViewModel.BookingPageViewModel.Id);
                }
            }));
        }

        public override void UpdateRouteBySourceAdd(double lat, double lng, Action callback = null)
        {
            // Can not update by source address
        }

        public override bool UpdateLandmarkRouteVehicle(double lat, double lng)
        {
            ViewModel.BookingProcess.ShowLandmarkSupportView(lat, lng);
            return true;
        }

        public override View ShoppingCardView
        {
            get
            {
                // Every read builds a new view with its own tap handler, and a tap runs the cart
                // view model's command.
                var tapGestureRecognizer = new TapGestureRecognizer();
                tapGestureRecognizer.Tapped += new ClickHandler((o, args) =>
                {
                    ShoppingCardVm.CommandExecute?.Invoke();
                }).Click;
                var shoppingCard = new ShoppingCardButton
                {
                    IconColor = Resources.Colors.White,
                    IconText = "\uF07A",
                    IconFontFamily = FontFamilyCore.FontAwesome5ProLight,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    IsVisible = ShoppingCardVm.IsVisible,
                    BadgeNumber = ShoppingCardVm.Text,
                    GestureRecognizers = {tapGestureRecognizer}
                };
                // BadgeNumber is first set from Text and then bound to Text, with ShoppingCardVm
                // as binding context, so later count changes from the AddToCard message can reach
                // the badge.
                shoppingCard.SetBinding(ShoppingCardButton.BadgeNumberProperty, nameof(ShoppingCardVm.Text));
                shoppingCard.BindingContext = ShoppingCardVm;
                return shoppingCard;
            }
        }
    }
}
