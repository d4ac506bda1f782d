namespace Shared.Business.Components.Home.Main
{
    /// <summary>
    /// What changed, for the fragment shown on the home booking page (MainViewModel.UpdateChangeData)
    /// </summary>
    public enum UpdateChangeIndex
    {
        /// <summary>Show or hide the ripple while waiting for a car (bool)</summary>
        WaitCarVisibleRipple,

        /// <summary>Show the cancel button while waiting for a car</summary>
        WaitCarVisibleButton,

        /// <summary>The passenger is in the car: show the finish button</summary>
        DriverInfoToFinish,

        /// <summary>The vehicle (and its price) changed</summary>
        DriverInfoUpdateVehicleInfo,

        /// <summary>The estimated time of arrival changed (its text, or null to hide it)</summary>
        DriverInfoUpdateEstimateTime
    }
}
