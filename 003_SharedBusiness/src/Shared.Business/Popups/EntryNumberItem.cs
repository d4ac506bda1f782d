namespace Shared.Business.Popups
{
    /// <summary>
    /// A line listed under the number entry.
    /// </summary>
    public class EntryNumberItem
    {
        public string Name { get; set; }
    }
}
