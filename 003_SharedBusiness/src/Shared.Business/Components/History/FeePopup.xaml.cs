/*
 * Presents transport, waiting, additional, discount and total fee text in a self-bound popup page.
 * The static Show constructs the page and awaits LfPopupPage.Show with it, and a tap calls
 * LfPopupPage.Dismiss.
 */
using System.Threading.Tasks;
using Shared.Core.Widget;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.History {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FeePopup : PopupPage {
        public string TransportFee { get; set; }
        public string WaitingFee { get; set; }
        public string AdditionFee { get; set; }
        public string Discount { get; set; }
        public string Total { get; set; }
        /// <summary>
        /// The page is its own binding source. Because the auto-properties do not notify, every
        /// value must be in place before InitializeComponent reads it through the bindings.
        /// </summary>
        public FeePopup(string transportFee, string waitingFee, string additionFee, string discount, string total) {
            BindingContext = this;
            TransportFee = transportFee;
            WaitingFee = waitingFee;
            AdditionFee = additionFee;
            Discount = discount;
            Total = total;
            InitializeComponent();
        }       
        public static async Task Show(string transportFee, string waitingFee, string additionFee, string discount, string total) {
            await LfPopupPage.Show(new FeePopup(transportFee, waitingFee, additionFee, discount, total));
        }
        /// <summary>
        /// Wired to a tap gesture; it passes no reference to this page to LfPopupPage.Dismiss.
        /// </summary>
        private void TapGestureRecognizer_OnTapped(object sender, System.EventArgs e) {
            LfPopupPage.Dismiss();
        }
    }
}
