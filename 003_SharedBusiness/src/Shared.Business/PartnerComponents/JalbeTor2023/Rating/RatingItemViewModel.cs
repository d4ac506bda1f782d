/*
 * Holds one selectable feedback reason on the rating screen. The constructor copies the reason's
 * id and names from a RateNoteModel and starts it unselected, with a gray background and dark
 * text. The rating screen later toggles IsActive and swaps both colors through the notifying
 * setters.
 */
using Shared.Business.Base;
using Shared.Business.Resources;
using Shared.Connect.Http;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Rating {
    public partial class RatingItemViewModel : BaseViewModel {
        private bool _isActive; 

        public RatingItemViewModel() { }

        public RatingItemViewModel(RateNoteModel data) {
            FeedbackTypeId = data.FeedbackTypeId;
            NameVi = data.NameVi;
            NameEn = data.NameEn;
            Color = Colors.GalteTixColorGray;
            TextColor = Colors.TextColorDark;
            IsActive = false;
        }

        /// <summary>
        /// The id of this reason; SendRating collects it only while IsActive is true.
        /// </summary>
        public int FeedbackTypeId { get; set; }
        public string NameVi { get; set; }
        public string NameEn { get; set; }

        public Color Color {
            get => _color;
            set => SetProperty(ref _color, value);
        }

        public Color TextColor {
            get => _textColor;
            set => SetProperty(ref _textColor, value);
        }
        
        public bool IsActive {
            get => _isActive;
            set => SetProperty(ref _isActive, value);
        }
    }
}
