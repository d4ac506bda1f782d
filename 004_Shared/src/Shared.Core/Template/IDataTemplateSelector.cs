namespace Shared.Core.Template
{
    /// <summary>
    /// An item that DataTemplateSelectorViewModel draws with its specific template while selected.
    /// </summary>
    public interface IDataTemplateSelector
    {
        bool IsSelected { get; }
    }
}
