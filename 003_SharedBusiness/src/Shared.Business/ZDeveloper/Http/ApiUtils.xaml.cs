/*
 * Developer page that lists named API test actions; tapping one runs it, and each action ends by
 * pushing an ApiView showing the request it sent and the response it got. The first action opens
 * PromotionPage and builds its request only when that page calls back with a code, taking company,
 * route, vehicle types, distance and credentials from SessionStore. The second subscribes a
 * nearby-car request and pushes the view from its completion callback.
 */
using System;
using System.Collections.Generic;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.Storage;
using Shared.Connect;
using Shared.Connect.Constant;
using Shared.Connect.Http;
using Shared.Connect.Http.Core;
using Shared.Connect.Http.OrderTrip;
using Shared.Core;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using CheckPriceAndSaleOffCodeController = Shared.Connect.Http.OrderTrip.CheckPriceAndSaleOffCodeController;

namespace Shared.Business.ZDeveloper.Http {
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ApiUtils : ContentPage {
		public ApiUtils() {
			InitializeComponent();
			SfListViewName.ItemsSource = new List<Tuple<string, Action>> {
				new("CheckPriceAndSaleOffCode", (() => {
					PageMap.Next(new PromotionPage(new PromotionPageParam {
						CallbackAction = async (type, msg, code) => {
							// Company and route fall back to 0 when missing, and the four
							// coordinates are fixed literals rather than session values.
							var request = new CheckPriceAndSaleOffCodeRequest {
								CompanyId = SessionStore.ActiveBooked.Company?.CompanyKey ?? 0,
								SaleCode = code,
								UserName = SessionStore.User.Phone,
								Password = SessionStore.User.Password,
								CarTypeId = SessionStore.ActiveBooked.GetAllVehicleType(),
								RouterId = SessionStore.ActiveBooked.Route?.RouteId ?? 0,
								FromCoordinateLat = 20.995614.Float(),
								FromCoordinateLng = 105.830492.Float(),
								ToCoordinateLat = 20.963401.Float(),
								ToCoordinateLng = 105.798049.Float(),
								Distance = SessionStore.ActiveBooked.DistanceAb,
								PromotionActionType = 0,
								FeaturedId = 0
							};
							var response = await new CheckPriceAndSaleOffCodeController().Post(request);
							await Navigation.PushAsync(new ApiView("CheckPriceAndSaleOffCode", request, response));
						}
					}));
				})),
				new("RealTimeCarInfo4", (() => {
					// Both company lists start empty; the 1 is only their initial capacity.
					var request = new CarNearRequest {
						CompanyIdsFavorite = new List<int>(1),
						IsOnlyFavorite = 0,
						CompanyIdsDeny = new List<int>(1)
					};
					// Errors are swallowed, so only a completed call pushes a page.
					new RealTimeCarInfo4Controller()
						.OnSubscribe(request)
						.OnError((i, response) => { })
						.OnComplete( (response, id) => {
							Navigation.PushAsync(new ApiView("RealTimeCarInfo4", request, response));
						});
				}))
			};
			SfListViewName.ItemTapped += async (sender, args) => {
				// Ignores taps that carry no data or land on a row that is not a record.
				if (args.ItemData == null || args.ItemType != ItemType.Record) {
					return;
				}

				// Item2 is a plain Action, so Dismiss does not wait for the callbacks it
				// registers; the circle covers only their start.
				await WaitCircle.Show();
				((Tuple<string, Action>)args.ItemData).Item2?.Invoke();
				await WaitCircle.Dismiss();
			};
		}
	}
}
