namespace Shared.Business.Components.Home.Main.Fcm
{
    /// <summary>
    /// Kind of a push notification (its "type", or the MoreInfo of the notification)
    /// </summary>
    public enum NotificationType
    {
        None = 0,
        Notification = 1,
        Promotion = 2,
        News = 3,
        DoneTrip = 4,
        DriverInfoBookSchedule = 5,
        BookScheduleCancel = 6,
        BookScheduleSuccess = 7,
        UpdateSenderFee = 8
    }
}
