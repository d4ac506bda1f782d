namespace Shared.Business.Components.Home.Book.HowTheme
{
    /// <summary>
    /// What the booking fragment has done once since it was shown (bit flags)
    /// </summary>
    public enum BookingFragmentFirstState
    {
        PaddingMap = 1,
        AutoMoveLocation = 2
    }
}
