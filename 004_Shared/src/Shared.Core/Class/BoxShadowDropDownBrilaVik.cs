using Xamarin.Forms;

namespace Shared.Core.Class
{
    /// <summary>
    /// A rounded card with a drop shadow around its content.
    /// </summary>
    public class BoxShadowDropDownBrilaVik : Frame
    {
        public BoxShadowDropDownBrilaVik()
        {
            HasShadow = true;
            Padding = 0;
        }
    }
}
