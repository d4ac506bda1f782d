using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.Components.Home.Main.Maps
{
    /// <summary>
    /// Told where the map camera stopped
    /// </summary>
    public interface ICameraIdledEvent
    {
        void CameraIdled(CameraPosition cameraPosition);
    }
}
