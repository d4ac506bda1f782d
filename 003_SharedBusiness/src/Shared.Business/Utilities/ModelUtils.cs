using Shared.Connect.Constant;
using Xamarin.Forms;

namespace Shared.Business.Utilities
{
    public static class ModelUtils
    {
        /// <summary>
        /// The system the app runs on, as the server knows it.
        /// </summary>
        public static OsType OsType => Device.RuntimePlatform == Device.iOS ? OsType.Ios : OsType.Android;
    }
}
