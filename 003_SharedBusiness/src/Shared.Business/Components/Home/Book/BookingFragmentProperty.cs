/*
 * Holds what the booking screen binds to, on top of the address fields of BookingAddressProperty:
 * the step-content grid, the booking button, the company selector, the shopping card view and the
 * support flag. BookingFragmentViewModel creates and fills it, and the page binds to it. Setters
 * that go through SetProperty give bindable change notification. MyLocationViewModel and
 * RouteNotification are plain auto-properties, so replacing those objects does not go through
 * SetProperty.
 */
using Shared.Business.Components.Home.Book.HowRoute;
using Shared.Business.Config;
using Shared.Business.Form;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Utilities;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Xamarin.Forms;

namespace Shared.Business.Components.Home.Book
{
    public class BookingFragmentProperty : BookingAddressProperty
    {
        #region Fields
        
        private bool _showStepContent;

        private LabelLabelViewModel<string, string, View> _bookingButton;

        private View _selectCompanyButton;

        /// <summary>
        /// Starts true, so the support view shows until ShowAlertView runs; that method sets it
        /// false only for the default BookHomeViewType.
        /// </summary>
        private bool _isSupport = true;

        private Grid _stepContent;
      
        private View _shoppingCardView;

        #endregion

        #region Properties

        public ViewViewModel MyLocationViewModel { get; set; }

        public Grid StepContent
        {
            get => _stepContent;
            set => SetProperty(ref _stepContent, value);
        }

        public LabelViewModel RouteNotification { get; set; }

        public LabelLabelViewModel<string, string, View> BookingButton
        {
            get => _bookingButton;
            set => SetProperty(ref _bookingButton, value);
        }

        public bool ShowStepContent
        {
            get => _showStepContent;
            set => SetProperty(ref _showStepContent, value);
        }

        public bool IsSupport
        {
            get => _isSupport;
            set => SetProperty(ref _isSupport, value);
        }

        public View SelectCompanyButton
        {
            get => _selectCompanyButton;
            set => SetProperty(ref _selectCompanyButton, value);
        }

        public View ShoppingCardView
        {
            get => _shoppingCardView;
            set => SetProperty(ref _shoppingCardView, value);
        }

        #endregion
    }
}
