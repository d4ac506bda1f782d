using System;
using System.Threading.Tasks;
using Shared.Business.Components.Dashboard;
using Shared.Business.Components.Home.Confirm.BookOtherUser;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Connect.Controller;
using Shared.Core.Dialog;

namespace Shared.Business.Components.Home.Main
{
    /// <summary>
    /// Booking for another person
    /// </summary>
    public static class OtherBookingUtils
    {
        /// <summary>
        /// Route code of the dashboard's "book for another person" route
        /// </summary>
        private const string OtherBookRouteCode = "TUYENDATHO";

        /// <summary>
        /// Whether the account may book for another person, and edit that person
        /// </summary>
        public static async Task<GetUserBookForOtherResponse> GetUserBookForOtherConfig(bool isWaiting = true)
        {
            var response = await new GetUserBookForOtherConfigController()
                .IsWaiting(isWaiting)
                .Post(new GetUserBookForOtherRequest
                {
                    Phonenumber = SessionStore.User.Phone
                });
            return response?.Data ?? new GetUserBookForOtherResponse { IsBookForOtherEnable = false };
        }

        /// <summary>
        /// The dashboard's "book for another person" route: asks who, then books (action) for that person.
        /// Returns false for any other route.
        /// </summary>
        public static async Task<bool> TapOtherBookRoute(RoutesModel routesModel, Action<User> action)
        {
            if (routesModel?.Model?.RouteCode != OtherBookRouteCode)
            {
                return false;
            }

            var config = await GetUserBookForOtherConfig();
            if (!config.IsBookForOtherEnable)
            {
                Toast.Show(Strings.AccountDoesNotAllowBookForOther);
                return true;
            }

            PageMap.Next(new BookForOtherPage(new BookForOtherParam
            {
                Model = new User { IsPayWithCard = true },
                IsEditable = config.IsBookForOtherEditable,
                CancelAction = PageMap.Back,
                AcceptAction = model =>
                {
                    PageMap.Back();
                    action?.Invoke(model);
                }
            }));
            return true;
        }
    }
}
