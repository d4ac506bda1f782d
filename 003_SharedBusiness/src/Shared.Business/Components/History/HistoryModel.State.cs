using Xamarin.Forms;

namespace Shared.Business.Components.History
{
    public partial class HistoryModel
    {
        /// <summary>
        /// Colour of the booking's state (primary when it succeeded, red otherwise).
        /// </summary>
        public Color TextColorState { get; set; }
    }
}
