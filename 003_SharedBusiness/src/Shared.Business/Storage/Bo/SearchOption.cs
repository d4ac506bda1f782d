namespace Shared.Business.Storage.Bo
{
    /// <summary>
    /// InitBook's SearchOption
    /// </summary>
    public enum SearchOption
    {
        Normal = 0
    }
}
