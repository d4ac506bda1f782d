/*
 * Builds a developer detail page of device facts, each read once when the page is constructed.
 */
using System.Collections.Generic;
using Xamarin.Essentials;

namespace Shared.Business.ZDeveloper.UI
{
    /// <summary>
    /// Developer page: the device (maker, model, name, system, platform, kind, screen).
    /// </summary>
    public class DeviceInfoView : ZRealDataDetail
    {
        /// <summary>
        /// Platform and Idiom are turned into strings so they count as simple values in
        /// ZRealDataItem: their rows show plain text and are not opened on tap.
        /// </summary>
        public DeviceInfoView() : base("Thông tin thiết bị", new Dictionary<string, object>
        {
            { nameof(DeviceInfo.Manufacturer), DeviceInfo.Manufacturer },
            { nameof(DeviceInfo.Model), DeviceInfo.Model },
            { nameof(DeviceInfo.Name), DeviceInfo.Name },
            { nameof(DeviceInfo.VersionString), DeviceInfo.VersionString },
            { nameof(DeviceInfo.Platform), DeviceInfo.Platform.ToString() },
            { nameof(DeviceInfo.Idiom), DeviceInfo.Idiom.ToString() },
            { "Width", DeviceDisplay.MainDisplayInfo.Width },
            { "Height", DeviceDisplay.MainDisplayInfo.Height },
            { "Density", DeviceDisplay.MainDisplayInfo.Density }
        })
        {
        }
    }
}
