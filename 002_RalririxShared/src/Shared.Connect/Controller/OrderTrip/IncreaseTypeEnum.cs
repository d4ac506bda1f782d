namespace Shared.Connect.Controller.OrderTrip;

public enum IncreaseTypeEnum
{
    Money = 0,
    Percent = 1,

    // Other names the code uses: aliases of the values above, or new values
    BeSetAtByUser = Money,
    /// <summary>
    /// These are aliases only: BeSetAtByUser is Money (0) and WeatherIncrease is Percent (1).
    /// </summary>
    WeatherIncrease = Percent,
}
