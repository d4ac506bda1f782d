using System;
using System.Collections.Generic;

namespace Shared.Core.FcmApns
{
    /// <summary>
    /// A push message: its data fields, and whether it arrived while the app was in the foreground
    /// (otherwise the user tapped it in the notification bar).
    /// </summary>
    public class NotificationEventArgs : EventArgs
    {
        public NotificationEventArgs(IDictionary<string, string> data, bool isForeground)
        {
            Data = data;
            IsForeground = isForeground;
        }

        public IDictionary<string, string> Data { get; }

        public bool IsForeground { get; }
    }
}
