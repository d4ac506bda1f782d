namespace Shared.Business.Components.Dashboard
{
    /// <summary>
    /// What tapping a route does (RouteOption "ActionType"); 0 (absent) is the ordinary booking.
    /// </summary>
    public enum RouteActionType
    {
        /// <summary>The app must be updated before the route can be used.</summary>
        IsUpdate = 1,

        /// <summary>Car rental: a popup with the banner, phone and web link.</summary>
        BookingCar = 2,

        /// <summary>Self-driving rental: shown like BookingCar.</summary>
        SelfDriving = 3,

        /// <summary>Limousine: the limousine web site.</summary>
        BookingLimousine = 4,

        /// <summary>Motorbike booking.</summary>
        MotorBike = 5
    }
}
