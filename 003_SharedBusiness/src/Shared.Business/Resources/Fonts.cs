namespace Shared.Business.Resources
{
    /// <summary>
    /// Font families and the icons drawn with them.
    /// </summary>
    public class Fonts : FontFamilyCore
    {
        public const string IconLock = "\uf023";
    }
}
