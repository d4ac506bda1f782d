namespace Shared.Core.Network
{
    /// <summary>
    /// Told when the network goes away and comes back.
    /// </summary>
    public interface INetworkConnectionState
    {
        void OnEnableNetState();

        void OnDisableNetState();
    }
}
