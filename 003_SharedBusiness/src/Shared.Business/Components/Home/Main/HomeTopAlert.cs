/*
 * Turns device network, server connection and location status changes into top alerts, each stored
 * under its own MainAlertPriority key in the AlertViewModel base. Each update either shows the
 * alert for its key or hides it.
 */
using Shared.Core.Network;
using Shared.Core.JLocation;
using Shared.Business.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.Components.Home.Main
{
    public class HomeTopAlert : AlertViewModel
    {
        /// <summary>
        /// Cảnh báo khi có bật Network lên
        /// </summary>
        /// <param name="state"></param>
        public void UpdateEnableNetState(NetworkStatus state)
        {
            if (state == NetworkStatus.Connect)
            {
                Hide(MainAlertPriority.DisableNetwork);
                return;
            }

            var model = new AlertModel(MainAlertPriority.DisableNetwork, Strings.NoNetwork,  Color.Red);
            Show(model);
        }

        /// <summary>
        /// Cảnh báo khi Disconnect tới server
        /// </summary>
        /// <param name="state"></param>
        public void UpdateConnectionState(NetworkStatus state)
        {
            if (state == NetworkStatus.Connect)
            {
                Hide(MainAlertPriority.DisconnectServer);
                // A server connection also clears the disabled-network alert, since reaching the
                // server shows the network is up.
                Hide(MainAlertPriority.DisableNetwork);
                return;
            }

            // Uses the same text as the network alert but a different key and colour, so the two
            // alerts are shown and hidden independently.
            var model = new AlertModel(MainAlertPriority.DisconnectServer, Strings.NoNetwork, Colors.MenuInactive);
            Show(model);
        }

        /// <summary>
        /// Cảnh báo chưa bật locaiton
        /// </summary>
        /// <param name="status"></param>
        public void UpdateLocationStatus(FuseLocationStatus status)
        {
            // Only Disconnect shows the GPS alert; any other status hides it.
            if (status == FuseLocationStatus.Disconnect)
            {
                var model = new AlertModel(MainAlertPriority.GpsConnection, Strings.GpsNetworkNotEnabled, Colors.MenuInactive);
                Show(model);
                return;
            }
            Hide(MainAlertPriority.GpsConnection);
        }
    }
}
