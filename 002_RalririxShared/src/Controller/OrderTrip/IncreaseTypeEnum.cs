namespace Shared.Connect.Controller.OrderTrip;

public enum IncreaseTypeEnum
{
    Money = 0,
    Percent = 1,
}
