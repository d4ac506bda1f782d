/*
 * Pages through the highlight locations of one highlight group into a waiting list view, and turns
 * a tapped location into the destination of the active booking. UpdateParam must run first: it
 * builds the shared request, sizes the cells from the device width and loads page 1. Refresh
 * resets the page number to 1 and load-more advances it, and both reuse GetHighlightLocationList,
 * which replaces the list for page 1 and appends later pages. A tap checks the coordinates and the
 * booking's source and region, sets the destination, and opens the booking page.
 */
using Shared.Connect.Controller;
using Shared.Connect.Http;
using Shared.Connect.Http.Core;
using Shared.Connect.Http.Sync.Model;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Widget;
using Shared.Business.Models;
using Shared.Business.Models.Extender;
using Shared.Business.Resources;
using Shared.Business.Utilities;
using Shared.Business.Components.Dashboard;
using Shared.Business.Storage;
using Syncfusion.DataSource.Extensions;
using System;
using System.Linq;
using System.Threading.Tasks;
using Shared.Business.Storage.Bo;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Utilities;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Dashboard
{

    public class HighLightLocationListPageViewModel : WaitListViewViewModel<DashboardHighLight>
    {

        /// <summary>
        /// Shared paging state, null until UpdateParam runs, so RefreshRequest,
        /// LoadMoreItemsRequest and GetPageSize would throw a NullReferenceException if called
        /// before it.
        /// </summary>
        private HighlightLocationRequest _request;

        private double _itemSize;
        private double _widthRequest;

        public DelegateCommand<DashboardHighLight> ToBookingCommand { get; set; }

        public double ItemSize
        {
            get => _itemSize;
            set => SetProperty(ref _itemSize, value);
        }

        public double WidthRequest
        {
            get => _widthRequest;
            set => SetProperty(ref _widthRequest, value);
        }

        public HighLightLocationListPageViewModel()
        {
            ToBookingCommand = new DelegateCommand<DashboardHighLight>(ToBookingExecute, 500);
        }


        private void ToBookingExecute(DashboardHighLight obj)
        {
            HighLightTapItem(obj);
        }

        protected override Task RefreshRequest()
        {
            _request.PageNumber = 1;
            return GetHighlightLocationList();
        }

        protected override Task LoadMoreItemsRequest(object obj)
        {
            // The page number is advanced before the fetch, so the fetch asks for the next page
            // and OnComplete appends the result instead of replacing the list.
            _request.PageNumber++;
            return GetHighlightLocationList();
        }

        protected override int GetPageSize()
        {
            return _request.PageSize;
        }

        private async Task GetHighlightLocationList()
        {
            if (!IsNetConnected())
            {
                SetNotNetwork();
                return;
            }

            await new GetHighlightLocationController()
                .OnSubscribe(_request)
                .OnError((i, response) => { SetError(Strings.ErrorAlert); })
                .IsNoResult(result =>
                {
                    // An empty list counts as no result only on page 1; an empty later page is not
                    // treated as no result.
                    return result.Data.HighlightAddressList.Count == 0 && _request.PageNumber == 1;
                })
                .OnNoResult(result =>
                {
                    SetNoResult();
                    WaitState = WaitViewState.Success;
                })
                .OnFinish(LoadMoreAndRefreshComplete)
                .OnComplete(data =>
                {
                    // If Data or HighlightAddressList is null, res is null, and the null reaches
                    // SetSuccess or LoadMoreSuccess and SetAvailableItem.
                    var res = data?.HighlightAddressList?.Select(c => DashboardHighLight.Map(c))
                        .ToObservableCollection();
                    if (_request.PageNumber == 1)
                    {
                        SetSuccess(res);
                    }
                    else
                    {
                        LoadMoreSuccess(res);
                    }

                    SetAvailableItem(res?.Count);
                });
        }

        #region Update Params

        public async void UpdateParam(HighlightGroup group)
        {
            // Each call replaces the request, so picking another group restarts at page 1 with 5
            // items per page; CompanyId falls back to 0 when the session has no companies.
            _request = new HighlightLocationRequest
            {
                PageNumber = 1,
                PageSize = 5,
                GroupId = group.GroupId,
                CompanyId = SessionStore.Current.Companies?.FirstOrDefault()?.CompanyKey ?? 0
            };

            Title = group.GroupName;
            // Cell width is half of the device width less 24: on a 360-wide device WidthRequest is
            // (360-24)/2 = 168, and ItemSize adds 70 to give 238.
            ItemSize = (Utils.DeviceWidth - 24) / 2 + 70;
            WidthRequest = (Utils.DeviceWidth - 24) / 2;
            await GetHighlightLocationList();
        }

        #endregion

        #region Events

        protected async void HighLightTapItem(DashboardHighLight itemData)
        {
            // Locations that Utils.IsOrigin flags get a toast and leave the booking unchanged.
            if (Utils.IsOrigin(itemData.Lat, itemData.Lng))
            {
                Toast.Show(Strings.HighLightNoLocation, ToastDuration.Normal);
                return;
            }

            var bookedStore = SessionStore.ActiveBooked;
            // A source address and region must already exist, and the booking is not modified on
            // this path.
            if ((bookedStore.SrcAddress == null || bookedStore.ActiveRegion == null))
            {
                _ = UnitDialog.Get()
                    .SetMessage(Strings.RouteTripNoAddressAndRegion)
                    .ShowAsync();
                return;
            }
            bookedStore.DstAddress = new BaAddress
            {
                Name = itemData.Name,
                Lat = itemData.Lat,
                Lng = itemData.Lng,
                FormattedAddress = !string.IsNullOrWhiteSpace(itemData.Address) ? itemData.Address : itemData.Name
            };
            // When the current location is known, the source is replaced by it and reverse
            // geocoded; otherwise the existing source checked above is kept.
            if (!SessionStore.CurrentLocation.IsOrigin())
            {
                await UpdateSrcLocationAddress(SessionStore.CurrentLat, SessionStore.CurrentLng);
            }
            // Runs after the source may have been replaced, so it uses the final source
            // coordinates.
            bookedStore.UpdateFullByLocation(bookedStore.SrcAddress.Lat,
                bookedStore.SrcAddress.Lng,
                    null);

            // A null Route makes this comparison false, so the page is opened without the vehicle
            // check.
            if (bookedStore.Route?.VehicleTypes.Empty() == true)
            {
                _ = UnitDialog.Get()
                    .SetMessage(Strings.RouteTripNoVehiclePlate)
                    .ShowAsync();
                return;
            }

            PageMap.NextHomeBookingPage();
        }

        private async Task UpdateSrcLocationAddress(double lat, double lng)
        {
            var activeBooked = SessionStore.ActiveBooked;
            // The new source is assigned before geocoding so that both callbacks write its
            // FormattedAddress, which becomes Strings.NoAddress on error.
            activeBooked.SrcAddress = new BaAddress
            {
                Lat = lat.Float(),
                Lng = lng.Float()
            };
            await new GetAddressController()
                .OnSubscribe(new BaGeocodingRequest
                {
                    Lat = activeBooked.SrcAddress.Lat,
                    Lng = activeBooked.SrcAddress.Lng,
                })
                .OnError((i, serialize) =>
                {
                    activeBooked.SrcAddress.FormattedAddress = Strings.NoAddress;
                })
                .OnComplete(response =>
                {
                    activeBooked.SrcAddress.FormattedAddress = UiUtils.GetAddress(response);
                });
        }

        #endregion

    }

}
