namespace Shared.Connect.Controller.OrderTrip;

public enum PaymentGroupTypeEnum
{
    Sender = 1,
    Receiver = 2
}
