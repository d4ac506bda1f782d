/*
 * Opens a modal page whose PaymentPricePageViewModel binding context is filled from a vehicle type
 * list, a booking id or a history record. Each constructor loads the XAML, then passes its input
 * to the matching update method.
 */
using System.Collections.Generic;
using Rg.Plugins.Popup.Services;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Shared.Business.Components.History;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.Confirm
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentPriceModal : LfModalPage
    {
        public PaymentPriceModal(List<VehicleTypeModel> vehicleTypeModel)
        {
            // This runs before the binding context is cast, so that the XAML, and any binding
            // context it assigns, is in place first.
            InitializeComponent();

            this.BindingContext.CastObject<PaymentPricePageViewModel>()
                .UpdateParam(vehicleTypeModel);
        }

        public PaymentPriceModal(string bookId)
        {
            InitializeComponent();

            this.BindingContext.CastObject<PaymentPricePageViewModel>()
                .UpdateByBookId(bookId);
        }

        public PaymentPriceModal(HistoryModel history)
        {
            InitializeComponent();

            this.BindingContext.CastObject<PaymentPricePageViewModel>()
                .UpdateFromHistory(history);
        }

    }
}
