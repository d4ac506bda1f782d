/*
 * Popup that handles a booking with no available car, offering a phone-call or retry action. When
 * it closes without a retry, OnDisappearing sets a boolean flag in ParameterStore under the chosen
 * key and asks the optional process to show the booking fragment. A retry instead skips that path
 * and asks the process to retry the booking.
 */
using System;
using Shared.Business.Components.Home.ViewCar.TcpProcess;
using Shared.Business.Storage;
using Shared.Business.Storage.Constant;
using Rg.Plugins.Popup.Extensions;
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.GalteTix.Book.ViewCar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("PartnerComponents/GalteTix/Book/ViewCar/NoCarPopupGalteTix.xaml")]
    public partial class NoCarPopupGalteTix : LfPopupPage
    {
        private readonly ViewCarTcpProcess _process;
        private bool _isRetrying;
        /// <summary>
        /// Key written on any close that is not a retry; the call-phone tap replaces it.
        /// </summary>
        private ParameterStoreKey _parameterStoreKey = ParameterStoreKey.ReLoadPriceAndSaleOff;
        public NoCarPopupGalteTix(ViewCarTcpProcess process = null)
        {
            InitializeComponent();
            _process = process;
        }

        private async void CallPhone_OnTapped(object sender, EventArgs e)
        {
            _parameterStoreKey = ParameterStoreKey.NoCarPopupCallPhone;
            await DismissAll();
        }

        private async void Retry_OnTapped(object sender, EventArgs e)
        {
            // Set before DismissAll so OnDisappearing skips the store write and navigation back.
            _isRetrying = true;
            await DismissAll();
            _process?.RetryBooking(false, true);
        }

        protected override void OnDisappearing()
        {
            if (!_isRetrying)
            {
                ParameterStore.Set(_parameterStoreKey, true);
                _process?.ShowBookTaxiFragmentByNoCar(BookingFragmentByTrip.BackFromViewCarWhenNoCar);
            }

            // Reset so a later disappearance of this instance takes the normal close path.
            _isRetrying = false;
        }
    }
}
