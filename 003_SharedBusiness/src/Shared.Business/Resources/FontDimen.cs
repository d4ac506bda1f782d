namespace Shared.Business.Resources
{
    /// <summary>
    /// The font sizes of the app: those of Shared.Core, seen from the app's resources namespace.
    /// </summary>
    public class FontDimen : Shared.Core.Resources.FontDimen
    {
    }
}
