namespace Shared.Data.Constant
{
    /// <summary>
    /// Order in which BaseRepository.All returns the entities (by Id).
    /// </summary>
    public enum OrderBy
    {
        Ascending
    }
}
