/*
 * Receives raw TCP frames, turns each complete frame into a BaMessage and hands it to the subclass
 * on the main UI thread. OnUnpacketize converts the bytes, then SendMessageToMainThread queues
 * SendToTarget with HandlerWhatReceived, which calls the abstract HandleReceivedMessage. The three
 * Handler constants pick the branch in SendToTarget, which also serves progress callbacks and the
 * finish hook. Frame sizing for the base parser comes from GetMinMessageLength and a length read
 * from the header.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using Shared.Connect;
using Shared.Connect.Common;
using Shared.Connect.Constant;
using Shared.Connect.Tcp;
using Shared.Connect.Upload;
using Shared.Core.Binary;
using Shared.Core.Log;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace Shared.Business.Protocol.Tcp
{
    public abstract class AbstractProcessedMessage : ReceivedMessage, IMessageReceived
    {
        protected AbstractProcessedMessage() : base(BaMessage.MessageHeader)
        {
        }

        public const int HandlerWhatReceived = 0;
        public const int HandlerPublicProgress = 1;
        public const int HandlerRecvMsg = 2;

        public virtual void MessageReceived(byte[] message)
        {
            Received(message);
        }

        public abstract void HandleReceivedMessage(BaMessage message);

        public virtual void OnTcpError(BaMessage message)
        {
        }

        public virtual void OnFinishReceived()
        {
            SendToTarget(HandlerRecvMsg);
        }

        protected virtual void FinishReceivedMessage()
        {
        }

        public virtual bool IsConnected()
        {
            return Connectivity.NetworkAccess == NetworkAccess.Internet;
        }

        public virtual bool PublicProgress(CallbackType type, BaMessage message)
        {
            // Returns false without dispatching when there is no callback to invoke or the message
            // is a file transfer, so callers can tell whether progress was reported.
            if (message.Callback == null || message.Type == FuncType.TransferFile)
            {
                return false;
            }

            SendToTarget(HandlerPublicProgress, message, type);
            return true;
        }

        public override object OnUnpacketize(byte[] bs)
        {
            var data = BaMessage.Convert(bs);
            try
            {
                // A null conversion result is returned as is and never dispatched.
                if (data != null)
                {
                    SendMessageToMainThread(data);
                }

                return data;
            }
            catch (Exception e)
            {
                Logger.WriteFile(e);
            }

            return null;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected virtual void SendMessageToMainThread(BaMessage message)
        {
            // The handler runs later on the UI thread; Synchronized only serialises the queueing,
            // not HandleReceivedMessage itself.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                SendToTarget(HandlerWhatReceived, message);
            });
        }

        public void SendToTarget(int what, BaMessage message = null, CallbackType type = CallbackType.Response)
        {
            if (what == HandlerPublicProgress)
            {
                // On the PublicProgress path, Callback has already been checked for null before
                // this call.
                message?.Callback.Invoke(type, message);
            }
            else if (what == HandlerWhatReceived)
            {
                HandleReceivedMessage(message);
            }
            else if (what == HandlerRecvMsg)
            {
                FinishReceivedMessage();
            }
        }

        public override int GetMinMessageLength()
        {
            // Frames shorter than 24 bytes are treated as incomplete; the int that GetDataLength
            // reads at offset 19 starts inside this minimum.
            return 24;
        }

        public override int GetDataLength(byte[] pk)
        {
            return BinaryHelper.GetInt(pk, 19);
        }

        public override void OnChecksumError(byte[] bs)
        {
            Logger.Binary(bs);
        }
    }
}
