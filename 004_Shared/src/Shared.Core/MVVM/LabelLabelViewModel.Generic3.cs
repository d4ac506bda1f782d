using System;

namespace Shared.Core.MVVM
{
    /// <summary>
    /// A title label next to a text label.
    /// </summary>
    public class LabelLabelViewModel<TTitle, TText, TModel> : LabelViewModel<TText, TModel>
    {
        private TTitle _title;

        public LabelLabelViewModel(Action action = null, long timeout = 500) : base(action, timeout)
        {
        }

        public TTitle Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }
    }
}
