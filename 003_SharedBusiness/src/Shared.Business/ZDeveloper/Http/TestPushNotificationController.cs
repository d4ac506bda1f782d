/*
 * Ties TestPushNotificationRequest and TestPushNotificationResponse to the method name
 * "TestPushNotification" through HttpAction.
 */
using Shared.Connect.Http.Core;

namespace Shared.Business.ZDeveloper.Http
{
    public class TestPushNotificationController : HttpAction<TestPushNotificationRequest, TestPushNotificationResponse>
    {
        public override string GetMethodName()
        {
            return "TestPushNotification";
        }
    }
}
