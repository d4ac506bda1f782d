namespace Shared.Core.Interface
{
    /// <summary>
    /// An item of a searchable list: the text the search box matches.
    /// </summary>
    public interface ITextSearched
    {
        string TextSearched { get; }
    }
}
