namespace Shared.Business.Config
{
    /// <summary>
    /// Which place search serves the address auto-complete (AutoSearchType.State)
    /// </summary>
    public enum SearchAutoCompleteType
    {
        ValneFen = 0,
        ValneFenV2 = 1,
        GoogleApi = 2,
        VietMap = 3
    }
}
