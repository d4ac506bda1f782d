namespace Shared.Core.MVVM
{
    /// <summary>
    /// A label shown only when it has text.
    /// </summary>
    public class LabelVisibleViewModel : LabelViewModel
    {
        public LabelVisibleViewModel(string text) : base(text)
        {
            IsVisible = !string.IsNullOrWhiteSpace(text);
        }
    }
}
