/*
 * Shared integer timing constants for TCP pinging and the data-wait loop.
 */
namespace Shared.Connect.Constant
{
    public class TcpConstant
    {
        public const int PingDelay = 3000;
        public const int TimeLoopWaitingData = 200;
    }

}
