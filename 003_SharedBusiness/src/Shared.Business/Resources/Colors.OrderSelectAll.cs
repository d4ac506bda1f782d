using Xamarin.Forms;

namespace Shared.Business.Resources
{
    public sealed partial class Colors
    {
        /// <summary> The colour of the selected order tab and of "select all". </summary>
        public static Color OrderSelectAll { get; private set; }
    }
}
