namespace Shared.Core
{
    /// <summary>
    /// Versions of the shared business library; the last member is the current one (EnumExtender.Last).
    /// </summary>
    public enum BusinessVersion
    {
        V1 = 1
    }
}
