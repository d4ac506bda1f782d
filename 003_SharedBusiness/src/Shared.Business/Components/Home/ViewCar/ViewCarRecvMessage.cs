using System;
using System.Threading;
using System.Threading.Tasks;
using Shared.Business.Protocol.Tcp;
using Shared.Business.Storage;
using Shared.Connect;
using Shared.Connect.Tcp;
using Shared.Connect.Tcp.Writer;
using Shared.Core.Extender;
using Shared.Core.Network;

namespace Shared.Business.Components.Home.ViewCar
{
    /// <summary>
    /// The TCP side of a booking: receives the server's messages (ProcessReceivedMessage), sends the app's, and keeps
    /// the connection alive with a Ping every few seconds once the booking is accepted (EnableKeepAlive)
    /// </summary>
    public abstract class ViewCarRecvMessage : AbstractProcessedMessage, IKeepAliveTcp
    {
        private Timer _keepAliveTimer;

        protected ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

        /// <summary>
        /// State of the connection to the booking server
        /// </summary>
        public NetworkStatus ConnectState { get; set; }

        /// <summary>
        /// Id of this booking session in the app (its start time in ms), 0 when none
        /// </summary>
        public long AppBookId { get; set; }

        /// <summary>
        /// Send a Ping every keep-alive period
        /// </summary>
        public bool EnableKeepAlive { get; set; }

        /// <summary>
        /// Time (ms) the last message was received
        /// </summary>
        protected long UpdateStatusTime { get; private set; }

        public sealed override void HandleReceivedMessage(BaMessage message)
        {
            ProcessReceivedMessage(message);
        }

        protected abstract void ProcessReceivedMessage(BaMessage message);

        public virtual void SendMessage(AbstractSentMessage message)
        {
            WorkerThreadTcp.Instance.SendMessage(message);
        }

        public void SendMessageNoWait(AbstractSentMessage message)
        {
            Task.Run(() => SendMessage(message));
        }

        public void OnKeepAlive(int timeLooper)
        {
            OnFinishSent();
            _keepAliveTimer = new Timer(_ =>
            {
                if (EnableKeepAlive)
                {
                    SendMessage(new PingMessage1205());
                }
            }, null, timeLooper, timeLooper);
        }

        public void OnFinishSent()
        {
            _keepAliveTimer?.Dispose();
            _keepAliveTimer = null;
        }

        protected void ResetUpdateStatusTime()
        {
            UpdateStatusTime = DateTime.Now.CurrentMillis();
        }
    }
}
