namespace Shared.Business.Components.Search
{
    /// <summary>
    /// Which address a search fills: the pick-up (From) or the destination (To)
    /// </summary>
    public enum SourceSearch
    {
        From,
        To
    }
}
