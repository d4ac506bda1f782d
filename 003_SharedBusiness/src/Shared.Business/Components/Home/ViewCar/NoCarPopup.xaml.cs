/*
 * A popup for when no car is found, offering a phone call or a booking retry. Closing it any way
 * but retry sets a stored flag (the reload price/sale-off key by default, or the call-phone key)
 * and sends the process back to the book-taxi screen; retry skips that and calls RetryBooking
 * after dismissal.
 */
using System;
using Shared.Business.Components.Home.ViewCar.TcpProcess;
using Shared.Business.Storage;
using Shared.Business.Storage.Constant;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.ViewCar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NoCarPopup : LfPopupPage
    {
        private readonly ViewCarTcpProcess _process;
        /// <summary>
        /// Key flagged when the popup closes by any route other than the call or retry taps.
        /// </summary>
        private ParameterStoreKey _parameterStoreKey = ParameterStoreKey.ReLoadPriceAndSaleOff;
        private bool _isRetrying;

        public NoCarPopup(ViewCarTcpProcess process = null, string s = null)
        {
            InitializeComponent();
            if (!string.IsNullOrWhiteSpace(s))
            {
                AlertLabel.Text = s;
            }

            _process = process;
        }

        private async void CallPhone_OnTapped(object sender, EventArgs e)
        {
            _parameterStoreKey = ParameterStoreKey.NoCarPopupCallPhone;
            await DismissAll();
        }

        private async void Retry_OnTapped(object sender, EventArgs e)
        {
            // Set before dismissing so OnDisappearing skips the flag and the fallback navigation.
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

            // Reset so any later disappearance takes the normal path again.
            _isRetrying = false;
        }
    }
}
