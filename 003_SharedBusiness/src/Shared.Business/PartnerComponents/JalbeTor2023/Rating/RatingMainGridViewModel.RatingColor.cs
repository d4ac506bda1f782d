/*
 * Declares the rating grid view model's Color backing field, _ratingColor.
 */
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Rating
{
    public partial class RatingMainGridViewModel
    {
        private Color _ratingColor;
    }
}
