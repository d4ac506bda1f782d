/*
 * Copies the fields of EditNotePageParams into bindable properties that the page shows and edits,
 * then hands the edited Text to the caller.
 */
using Shared.Core.MVVM;

namespace Shared.Business.Form
{
    /// <summary>
    /// A page to write a note: Accept gives the text back, Cancel leaves it; the caller's Accept and Cancel go back
    /// (back by itself when the caller gives no Cancel).
    /// </summary>
    public class EditNotePageViewModel : ViewModel
    {
        private EditNotePageParams _editNotePageParams;
        private string _subHeader;
        private string _textHolder;
        private string _text;

        public EditNotePageViewModel()
        {
            AcceptCommand = new DelegateCommand(AcceptExecute, 500);
            CancelCommand = new DelegateCommand(CancelExecute, 500);
        }

        public EditNotePageParams EditNotePageParams
        {
            get => _editNotePageParams;
            set
            {
                // Setting the params resets Title, SubHeader, TextHolder and Text together, and
                // null params clear all four. Text holds its own string, so edits change this Text
                // and not the params' Text.
                _editNotePageParams = value;
                Title = value?.Title;
                SubHeader = value?.SubHeader;
                TextHolder = value?.TextHolder;
                Text = value?.Text;
            }
        }

        public string SubHeader
        {
            get => _subHeader;
            set => SetProperty(ref _subHeader, value);
        }

        public string TextHolder
        {
            get => _textHolder;
            set => SetProperty(ref _textHolder, value);
        }

        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }

        public DelegateCommand AcceptCommand { get; }

        public DelegateCommand CancelCommand { get; }

        private void AcceptExecute()
        {
            // Accept is reached only through the params; with null params or no Accept the command
            // does nothing, and it does no navigation of its own.
            EditNotePageParams?.Accept?.Invoke(Text);
        }

        private void CancelExecute()
        {
            (EditNotePageParams?.Cancel ?? PageMap.Back).Invoke();
        }
    }
}
