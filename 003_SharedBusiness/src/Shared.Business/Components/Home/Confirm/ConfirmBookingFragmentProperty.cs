/*
 * Backs the booking-confirmation screen with bindable view models that all read from the session's
 * active booking. The constructor loads the confirm config, hides the route notice, wires the
 * vehicle-type command to ShowTypeCar and builds the active vehicle model. The Update* methods
 * return this, so callers can chain them to refresh the promotion, route notice, note, vehicle
 * price and book-for-other rows. Tap handlers open pages through PageMap, and their callbacks
 * write the chosen value back into ActiveBooked before refreshing the matching view model.
 * PromotionViewModel is only assigned from outside, so a caller must set it before UpdatePromotion
 * runs.
 */
using System;
using System.Linq;
using Shared.Business.Components.Home.Confirm.BookOtherUser;
using Shared.Business.Components.Home.Main;
using Shared.Business.Config;
using Shared.Business.Form;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Xamarin.Essentials;

namespace Shared.Business.Components.Home.Confirm
{
    public class ConfirmBookingFragmentProperty : BindableBase
    {
        public LabelViewModel RouteNotification { get; set; }
        private VehicleTypeModel _activeVehicleTypeModel;
        private ConfirmIconTextViewModel _bookForOther;

        public VehicleTypeModel ActiveVehicleTypeModel
        {
            get { return _activeVehicleTypeModel; }
            set { SetProperty( ref _activeVehicleTypeModel, value ); }
        }

        public ConfirmIconTextViewModel BookForOther
        {
            get { return _bookForOther; }
            set { SetProperty( ref _bookForOther, value); }
        }

        public DelegateCommand ShowVehicleTypes { get; set; }

        public PromotionViewModel PromotionViewModel { get; set; }

        public ConfirmIconTextViewModel NoteViewModel { get; set; }

        /// <summary>
        /// Reads SessionStore on every access, so it always reflects the booking the session
        /// currently holds rather than a copy taken at construction.
        /// </summary>
        public ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

        public LabelViewModel CallButton { get; set; }

        public ConfirmConfig ConfirmConfig { get; }

        public ConfirmBookingFragmentProperty ()
        {
            ConfirmConfig = ConfigParam.GetConfirmConfig ();

            RouteNotification = new LabelViewModel{ IsVisible = false};
            // The default command opens the vehicle-type popup; a caller can chain InitVehicleType
            // again later to replace it.
            InitVehicleType (ShowTypeCar);
            ReLoadActiveVehicleTypeModel ();
        }

        public ConfirmBookingFragmentProperty InitVehicleType (Action action)
        {
            ShowVehicleTypes = new DelegateCommand (action);
            return this;
        }

        public void ReLoadActiveVehicleTypeModel ()
        {
            // Prefers the vehicle type already chosen on the booking and falls back to the route's
            // active vehicle. A new model is built on each call, which drops any price fields
            // UpdateActiveVehicle set on the old one.
            ActiveVehicleTypeModel = new VehicleTypeModel (ActiveBooked.VehicleType ?? ActiveBooked.GetActiveVehicleInRoute ());
        }

        public ConfirmBookingFragmentProperty UpdatePromotion ()
        {
            PromotionViewModel.Update (ActiveBooked.PromotionStore);
            return this;
        }

        public ConfirmBookingFragmentProperty UpdateRouteNotification ()
        {
            // With no route option the notice is left as it was, including its visibility from an
            // earlier call.
            if(ActiveBooked.Route?.RouteOption == null)
                return this;

            // Whitespace-only content hides the notice, and the text is written only when visible,
            // so a hidden notice keeps its previous text.
            RouteNotification.IsVisible    = !string.IsNullOrWhiteSpace (ActiveBooked.Route.RouteOption.NotifyContent);
            if (RouteNotification.IsVisible)
                 RouteNotification.Text = ActiveBooked.Route.RouteOption.NotifyContent;

            return this;

        }

        public void TappedPromotion (ConfirmBookingProcess confirmProcess)
        {
            PageMap.NavigationNextPage.ShowConfirmPromotion (new PromotionPageParam
            {
                CallbackAction = async ( type,  msg,  code) =>
                {
                    // An empty code entered while the distance is invalid clears the promotion
                    // locally and goes back without asking the server for prices.
                    if (string.IsNullOrWhiteSpace(code) && type == PromotionActionType.Input &&  ! ActiveBooked.IsValidDistance())
                    {
                        ActiveBooked.ResetPromotion ();
                        UpdatePromotion ();
                        PageMap.Back ();
                        return;
                    }
                    await WaitDialog.Show (msg);

                    var response        = await Components.Home.Main.BookingUtils.GetPriceAndSaleOffCodeV5 (type, code);
                    // The wait dialog is dismissed before the null check, so the error dialog is
                    // not shown beneath it.
                    await WaitDialog.Dismiss ();
                    if (response == null)
                    {
                        UnitDialog.Get ().SetMessage(Strings.CanNotGetPromotionMoney).ShowAsync ();
                        return;
                    }

                    // The process decides from the server response and the entered code how the
                    // promotion is applied.
                    confirmProcess.CheckPromotions (response, code);
                },

                CurrentCode     = ActiveBooked.PromotionStore?.Code,
            });
        }

        public ConfirmBookingFragmentProperty UpdateNote(string s)
        {
            // Created lazily on the first call; later calls only change the text and colour.
            if (NoteViewModel == null)
                NoteViewModel = new ConfirmIconTextViewModel (NoteExecute);

            NoteViewModel.Text = s;
			// Whitespace-only notes count as empty and get the inactive colour.
			if(String.IsNullOrWhiteSpace(s))
				NoteViewModel.ActiveColor (false);
			else
				NoteViewModel.ActiveColor (true);
            return this;
        }

        void NoteExecute ()
        {
            PageMap.ShowEditNotePage (new EditNotePageParams
            {
                Text        = ActiveBooked.Comment,
                Title       = Strings.BookNotesTitle,
                SubHeader   = Strings.BookNotesDescription,
                Accept      = (s =>
                {
                    // The page is popped first, then the comment is stored and the note row is
                    // refreshed with the same text.
                    PageMap.Back ();
                    ActiveBooked.Comment    = s;
                    UpdateNote (s);
                })
            });
        }

        public ConfirmBookingFragmentProperty UpdateActiveVehicle()
        {
            if (ActiveVehicleTypeModel == null)
                ActiveVehicleTypeModel  = new VehicleTypeModel (ActiveBooked.VehicleType);

            // Item1 is the display price, Item2 the origin price and Item3 marks a price range;
            // vehicle id 0 is passed when the booking has no vehicle type.
            var tuple                   = ConfirmProcess.GetVehiclePrice (ActiveBooked.VehicleType?.VehicleId ?? 0, ActiveBooked);
            ActiveVehicleTypeModel.PriceEstimate = new LabelLabelViewModel<string, string, double> (null)
            {
                Text        = tuple.Item1,
                IsVisible   = !string.IsNullOrWhiteSpace (tuple.Item1)
            };
            ActiveVehicleTypeModel.OriginPrice   = tuple.Item2;
            ActiveVehicleTypeModel.IsPriceRange = tuple.Item3;
            // The struck-through origin price appears only with a valid promotion and a positive
            // distance.
            ActiveVehicleTypeModel.ShowOriginPrice = ActiveBooked.IsValidPromotion () && ActiveBooked.DistanceAb > 0;

            UpdateIconCostDetail (ActiveVehicleTypeModel, ActiveBooked);

            // Must run after ShowOriginPrice is set, because the distance is hidden whenever the
            // origin price is shown.
            UpdateDistance ();

            ActiveVehicleTypeModel.PromotionCode = ActiveBooked.PromotionStore.Code;
            return this;
        }

        protected void UpdateIconCostDetail (VehicleTypeModel vm, ActiveBookedStore activeBooked) 
		{
			// The cost-detail icon shows only for a positive distance. Its colour is red when the
			// vehicle has any price increases, primary when it has none, and unchanged when no
			// increase entry matches the vehicle id.
			vm.IconViewModel.IsVisible = activeBooked.DistanceAb > 0;

			var p = activeBooked.CarTypeIncreasePrices?.FirstOrDefault (item => item.CarType == vm.Model.VehicleId);
			if (p == null)
				return;
			vm.IconViewModel.TextColor = p.PriceIncreases.Count > 0 ? Colors.RedMain : Core.Resources.Colors.Primary;
		}

	    void UpdateDistance ()
	    {
		    // Distance shows only when the config enables it, the distance is positive and the
		    // origin price is not taking its place; the text is rewritten only when enabled, so
		    // stale text may remain while it is hidden.
		    var isDistance = ConfirmConfig.IsDistance && ActiveBooked.DistanceAb > 0;

		    ActiveVehicleTypeModel.IsVisibleDistance = isDistance && !ActiveVehicleTypeModel.ShowOriginPrice;
			if (isDistance)
		    {
			    ActiveVehicleTypeModel.Distance = Utils.ConvertDistanceToString (ActiveBooked.DistanceAb);
		    }
	    }

        public void ShowTypeCar()
        {
            PageMap.NavigationNextPage.ShowVehicleTypePopup (new VehicleTypeParam
            {
                Active          = ActiveVehicleTypeModel,
                AcceptAction    = (model =>
                {
                    // The picked model replaces the active one, then the distance row and the
                    // promotion are refreshed for it.
                    ActiveVehicleTypeModel  = model;
                    UpdateDistance ();
                    UpdatePromotion ();
                }),
            });
        }

        public void CallCompany (NextFragment fragment)
        {
            PageMap.ShowCallPopup ();
        }

        public ConfirmBookingFragmentProperty UpdateBookForOther (string text = "", bool active = false)
        {
            // Built once; its visibility comes from the config at creation and is not changed by
            // later calls.
            if (BookForOther == null)
                BookForOther = new ConfirmIconTextViewModel (BookForOtherTapExecute)
                {
                    IsVisible     = ConfirmConfig.IsOtherBook
                };

            // Blank text falls back to the default label, so calling with no arguments resets the
            // row to its default, inactive state.
            BookForOther.Text     = string.IsNullOrWhiteSpace (text) ? Strings.BookForOther : text;
            BookForOther.ActiveColor (active);

            return this;
        }


        async void BookForOtherTapExecute ()
        {
            // The config is fetched on every tap. If book-for-other is disabled, any stored other
            // user is cleared and the row reset before any page opens.
            var config = await OtherBookingUtils.GetUserBookForOtherConfig ();
            if (!config.IsBookForOtherEnable)
            {
                Toast.Show (Strings.AccountDoesNotAllowBookForOther, ToastDuration.Long);
                ActiveBooked.ResetOtherUser ();
                UpdateBookForOther ();
                return;
            }
            PageMap.Next (new BookForOtherPage(new BookForOtherParam
            {
                IsEditable      = config.IsBookForOtherEditable,
                Model           = ActiveBooked.OtherUser,
                CancelAction    = () =>
                {
                    // Cancel clears the other user. Accept stores the model and shows its phone,
                    // with the row active only when the phone is non-empty.
                    ActiveBooked.ResetOtherUser ();
                    UpdateBookForOther ();
                },
                AcceptAction    = (model) =>
                {
                    ActiveBooked.OtherUser  = model;
                    UpdateBookForOther (model.Phone,  !string.IsNullOrEmpty (model.Phone));
                    PageMap.Back ();
                }
            }));
        }
    }
}
