/*
 * Records TCP messages in both directions. Each sent or received BaMessage becomes a TcpLogModel,
 * which is added to TcpLogModelUtils and written by Logger.WriteFile. Until Initialize is called
 * with true, messages whose type has Looper priority are skipped entirely.
 */
using Shared.Connect.Constant;
using Shared.Connect.Model;
using Shared.Connect.Tcp;
using Shared.Core.Log;
using System;
using Newtonsoft.Json;

namespace Shared.Connect.Common
{
    public static partial class LogMessage
    {
        private const string SentTag = "Sent";
        private const string RecvTag = "Recv";

        private static bool _allowPrintLogUpdateStatus;

        public static void Initialize(bool isUpdateState) {
            _allowPrintLogUpdateStatus = isUpdateState;
        }

        public static void Sent(BaMessage baMessage)
        {
            Sent(SentTag, baMessage);
        }

        private static void Sent(string tag, BaMessage baMessage)
        {
            if (!_allowPrintLogUpdateStatus)
            {
                if (baMessage.Type.GetPriorityType() == PriorityType.Looper) {
                    return;
                }
            }

            var model = CreateTcpLogModel(baMessage);

            TcpLogModelUtils.Add(model);

            // The file tag joins direction, type name and numeric value, giving the form
            // "Sent-<name>(<number>)".
            Logger.WriteFile($"{tag}-{baMessage.Type}({(int)baMessage.Type})", model.ResponseJson);
        }

        private static void Recv(string tag, BaMessage baMessage)
        {
            if (!_allowPrintLogUpdateStatus)
            {
                if (baMessage.Type.GetPriorityType() == PriorityType.Looper)
                {
                    return;
                }
            }

            var model = CreateTcpLogModel(baMessage);
        
            TcpLogModelUtils.Add(model);

            Logger.WriteFile($"{tag}-{baMessage.Type}({(int)baMessage.Type})", model.ResponseJson);
        }

        public static void Recv(BaMessage baMessage)
        {
            Recv(RecvTag, baMessage);
        }

        /// <summary>
        /// The key puts the number first, as "&lt;number&gt;(&lt;name&gt;)". ResponseJson holds the
        /// serialized content for sent messages as well as received ones.
        /// </summary>
        private static TcpLogModel CreateTcpLogModel(BaMessage baMessage)
        {
            return new TcpLogModel()
            {
                MessageType = baMessage.Type,
                Time = baMessage.Time,
                Key = $"{(int) baMessage.Type}({baMessage.Type})",
                ResponseJson = JsonConvert.SerializeObject(baMessage.ContentData)
            };
        }
    }
}
