namespace Shared.Business.Components.Search
{
    /// <summary>
    /// Which favourite place a search saves, None for an ordinary search
    /// </summary>
    public enum FavoriteSearch
    {
        None,
        Home,
        Work,
        School
    }
}
