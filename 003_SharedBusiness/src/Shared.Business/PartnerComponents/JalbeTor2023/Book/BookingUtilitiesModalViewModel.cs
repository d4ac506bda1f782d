/*
 * Lets the user edit the active booking's note in a modal. The note field is seeded from
 * SessionStore.ActiveBooked.Comment, and accepting writes the text back and closes the modal.
 */
using System;
using Shared.Business.Base;
using Shared.Business.Storage;
using Shared.Core.MVVM;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Book
{
    public class BookingUtilitiesModalViewModel : BaseViewModel<BookingUtilitiesParam>
    {
        public DelegateCommand AcceptCommand { get; set; }
        public EntryViewModel Note { get; set; }

        /// <summary>
        /// The comment is read here, so SessionStore.ActiveBooked must already be set before this
        /// view model is built.
        /// </summary>
        public BookingUtilitiesModalViewModel()
        {
            AcceptCommand = new DelegateCommand(TappedAcceptButton);
            Note = new EntryViewModel
            {
                Text = SessionStore.ActiveBooked.Comment
            };
        }

        public override void OnCreateView()
        {
        }

        private void TappedAcceptButton()
        {
            // Writes into the shared session booking, so the edit is kept even though nothing is
            // returned to the caller.
            SessionStore.ActiveBooked.Comment = Note.Text;
            PageMap.Navigation.PopModalAsync();
        }
    }

    public class BookingUtilitiesParam
    {
        public Action<string> AcceptNote { get; set; }
    }
}
