namespace Shared.Business.Resources
{
    /// <summary>
    /// The font families of the app: those of Shared.Core, seen from the app's resources namespace.
    /// </summary>
    public class FontFamilyCore : Shared.Core.Resources.FontFamilyCore
    {
    }
}
