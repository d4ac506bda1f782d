namespace Shared.Connect.Controller.OrderTrip;

public enum PaymentGroupTypeEnum
{
    Sender = 1,
    Receiver = 2,

    // Other names the code uses: aliases of the values above, or new values
    Cash = Sender,
    PayBySend = Sender,
    /// <summary>
    /// Cash and PayBySend are Sender (1). Cod is Receiver (2).
    /// </summary>
    Cod = Receiver,
}
