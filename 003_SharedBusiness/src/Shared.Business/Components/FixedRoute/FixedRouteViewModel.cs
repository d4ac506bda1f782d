/*
 * Loads the fixed routes from the server, turns each one into a FixedRouteModel and hands the
 * list, sorted by route name, to the searchable wait-list base. OnCreateView shows the waiting
 * state before the first load, and RefreshRequest reloads through the same GetFixedRoute path.
 * Each model carries a call command and a lower-case search text.
 */
using System.Linq;
using System.Threading.Tasks;
using Shared.Business.Resources;
using Shared.Connect.Http;
using Shared.Core.Interface;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Syncfusion.DataSource.Extensions;

namespace Shared.Business.Components.FixedRoute
{
    /// <summary>
    /// View model of FixedRoutePage: the fixed routes from the server, by name, searchable; a tap on the phone
    /// calls the route's vehicle.
    /// </summary>
    public class FixedRouteViewModel : SearchWaitListViewViewModel<FixedRouteModel>
    {
        public override async void OnCreateView()
        {
            SetWaiting();
            await GetFixedRoute();
        }

        protected override async Task RefreshRequest()
        {
            await GetFixedRoute();
        }

        private async Task GetFixedRoute()
        {
            // A response with a null list counts as an error and shows the no-result message.
            // RefreshComplete is passed to OnFinish, apart from the success and error handlers.
            await new GetFixedRouteController()
                .OnSubscribe(new GetFixedRouteRequest())
                .IsError(response => response.List == null)
                .OnError((i, response) => SetError(Strings.SNoSearchResult))
                .OnFinish(RefreshComplete)
                .OnComplete(response =>
                {
                    // Sorting uses the lower-cased name, so "bus 2" and "Bus 1" end up as Bus 1
                    // then bus 2. A route with no name gives a null key, which the default string
                    // comparer puts first.
                    SetSuccess(response.List.Select(route => new FixedRouteModel(route))
                        .OrderBy(model => model.RouteName?.ToLower()).ToObservableCollection());
                });
        }
    }

    /// <summary>
    /// One fixed route of the list: name, vehicle plate, phone and the two departure times.
    /// </summary>
    public class FixedRouteModel : ITextSearched
    {
        public FixedRouteModel(FixedRouteParser model)
        {
            RouteName = model.RouteName;
            VehiclePlate = model.VehiclePlate;
            Phone = model.Phone;
            StartDepartureTime = model.StartDepartureTime;
            ReturnDepartureTime = model.ReturnDepartureTime;
            CallingCommand = new DelegateCommand(() => Utils.CallPhone(Phone), 500);
        }

        public DelegateCommand CallingCommand { get; }

        public string RouteName { get; }

        public string VehiclePlate { get; }

        public string Phone { get; }

        public string StartDepartureTime { get; }

        public string ReturnDepartureTime { get; }

        /// <summary>
        /// Name, plate and phone are joined with spaces and lower-cased. A null part becomes empty
        /// text, so "Line A" with plate "51B" and no phone gives "line a 51b ".
        /// </summary>
        public string TextSearched => $"{RouteName} {VehiclePlate} {Phone}".ToLower();
    }
}
