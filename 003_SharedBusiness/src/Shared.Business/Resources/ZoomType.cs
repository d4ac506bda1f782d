namespace Shared.Business.Resources
{
    /// <summary>
    /// How the map zooms (Constants.ZoomType)
    /// </summary>
    public enum ZoomType
    {
        ZoomByDefault = 0
    }
}
