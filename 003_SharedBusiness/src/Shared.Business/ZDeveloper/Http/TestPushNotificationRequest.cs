/*
 * Request payload holding an integer OS type and a device token, ordered for serialization by
 * PropertyIndex.
 */
using Shared.Connect.SerializeByte;
using System;

namespace Shared.Business.ZDeveloper.Http
{
    public class TestPushNotificationRequest
    {
        [PropertyIndex(Index = 0)] public int OSType { get; set; }

        [PropertyIndex(Index = 1)] public string DeviceToken { get; set; }
    }
}
