/*
 * Declares two Color backing fields of RatingItemViewModel, _color and _textColor.
 */
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Rating
{
    public partial class RatingItemViewModel
    {
        private Color _color;
        private Color _textColor;
    }
}
