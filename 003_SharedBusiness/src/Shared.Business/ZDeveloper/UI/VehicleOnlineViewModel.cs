/*
 * Loads the vehicles currently online for the active booking's company into a tickable list, and
 * keeps that booking's required plates in step with the ticked rows. OnCreateView starts the
 * request. The response sets WaitState and DataSet. Each tap flips one item and rebuilds
 * RequiredPlates from DataSet.
 */
using Shared.Business.Storage;
using Shared.Connect.Http;
using static Shared.Connect.Http.GetAllVehicleOnlineController;
using System;
using Shared.Core.Log;
using System.Linq;
using Syncfusion.DataSource.Extensions;
using Shared.Core.MVVM;
using Shared.Core.Widget;

namespace Shared.Business.ZDeveloper.UI
{
    // Chọn xe cho ORDER realtime
    public class VehicleOnlineViewModel : WaitListViewViewModel<VehicleOnlineItem>
    {
        /// <summary>
        /// Reads SessionStore.ActiveBooked on every access, so the request and each tap use
        /// whichever booking the session holds at that moment.
        /// </summary>
        ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

        public override void OnCreateView()
        {
            base.OnCreateView();
            GetAllVehicleOnline();
        }

        /// <summary>
        /// This is async void and OnCreateView does not await it, so the view is created before any
        /// response arrives and WaitState changes later from a callback.
        /// </summary>
        async void GetAllVehicleOnline()
        {
            await new GetAllVehicleOnlineController().OnSubscribe(new GetAllVehicleOnlineRequest()
            {
                CompanyId = ActiveBooked.Company.CompanyKey
            })
                .OnError((i, response) =>
                {
                    WaitState = WaitViewState.Error;
                })
                .OnComplete(response =>
                {

                    // An empty result shows NoResult and leaves DataSet as it was.
                    if (response.VehicleOnline.Count == 0)
                    {
                        WaitState = WaitViewState.NoResult;
                        return;
                    }

                    WaitState = WaitViewState.Success;

                    // Only the plate is copied, so every new item starts unchecked.
                    DataSet = response.VehicleOnline.Select(model => new VehicleOnlineItem()
                    {
                        Plate = model.VehiclePlate
                    }).ToObservableCollection();

                });


        }

        public override void ItemTappedExecute(VehicleOnlineItem t)
        {
            t.IsChecked = !t.IsChecked;

            // The list is rebuilt from all of DataSet, not by adding or removing the tapped plate,
            // so it follows list order: ticking C and then A gives [A, C] when A comes first in
            // the list.
            ActiveBooked.RequiredPlates = DataSet
                .Where(item => item.IsChecked)
                .Select(item => item.Plate)
                .ToList();
        }

    }

    public class VehicleOnlineItem : BindableBase
    {
        string _plate;
        public string Plate
        {
            get => _plate;
            set => SetProperty(ref _plate, value);
        }

        bool _isChecked;
        public bool IsChecked
        {
            get => _isChecked;
            set => SetProperty(ref _isChecked, value);
        }
    }
}
