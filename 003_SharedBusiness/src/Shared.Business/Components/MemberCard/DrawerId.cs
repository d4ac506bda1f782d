namespace Shared.Business.Components.MemberCard
{
    /// <summary>
    /// The entries of the side menu (drawer), each naming the screen or action it opens.
    /// </summary>
    public enum DrawerId
    {
        Booking,
        FixRoute,
        FixContact,
        FixTruck,
        History,
        Promotion,
        Article,
        Card,
        Help,
        FeedBack,
        About,
        ServiceSupport,
        Language,
        Logout
    }
}
