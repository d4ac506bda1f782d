/*
 * Response payload holding one message string, marked PropertyIndex 1.
 */
using Shared.Connect.SerializeByte;
using System;

namespace Shared.Business.ZDeveloper.Http
{
    public class TestPushNotificationResponse
    {
        [PropertyIndex(Index = 1)] public string Msg { get; set; }
    }
}
