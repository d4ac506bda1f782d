using Xamarin.Forms;

namespace Shared.Business.Components.History
{
    public partial class HistoryItem
    {
        private Color _textColorState;

        /// <summary>
        /// Colour of the item's state (its status text and vehicle icon).
        /// </summary>
        public Color TextColorState
        {
            get => _textColorState;
            set => SetProperty(ref _textColorState, value);
        }
    }
}
