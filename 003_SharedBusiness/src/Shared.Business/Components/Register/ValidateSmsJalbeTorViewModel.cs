/*
 * Runs an SMS code check in which each code character has its own BackspaceListenerEntry box.
 * Boxes are filled from a received message or by typing, and backspace clears one box. Before the
 * base check runs, verification joins the text of every box into VerifyCode. The view must assign
 * Entries before any of these methods run.
 */
using Shared.Business.Languages;
using Shared.Core.MVVM;
using Shared.Core.Widget;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Shared.Business.Components.Register
{
    public class ValidateSmsJalbeTorViewModel : ValidateSmsViewModel
    {
        public List<BackspaceListenerEntry> Entries { get; set; }

        private LanguageViewModel _language;
        public LanguageViewModel Language
        {
            get { return _language; }
            set { SetProperty(ref _language, value); }
        }



        public DelegateCommand<object> BackspaceCommand { get; set; }


        private string _hiddenPhoneNumber;
        public string HiddenPhoneNumber
        {
            get { return _hiddenPhoneNumber; }
            set { SetProperty(ref _hiddenPhoneNumber, value); }
        }


        public ValidateSmsJalbeTorViewModel()
        {
            Language = new LanguageViewModel(LanguageManager.Active, LanguageListPopup.Show);

            BackspaceCommand = new DelegateCommand<object>(BackspaceCommandExecute);
        }
        public override void OnCreateView()
        {
            base.OnCreateView();

            // Masks the first three characters, so "0912345678" becomes "***2345678". A null
            // number gives just "***".
            HiddenPhoneNumber = "***" + PhoneNumber?.Substring(3, PhoneNumber.Length - 3);
        }

        protected override void InitFocus()
        {
            // Disables every box, then enables and focuses only the first empty one. If all boxes
            // are filled, the last box gets focus.
            BackspaceListenerEntry entryFocus = null;
            foreach (var entry in Entries)
            {
                entry.IsEnabled = false;

                if (string.IsNullOrWhiteSpace(entry.Text) && entryFocus == null)
                {
                    entryFocus = entry;
                }
            }

            if (entryFocus == null)
                entryFocus = Entries[Entries.Count - 1];

            entryFocus.IsEnabled = true;
            entryFocus.Focus();
        }

        public void BackspaceCommandExecute(object param)
        {
            int i;
            // The parameter is the box index as text. Text that is not a number parses to 0, which
            // clears the first box.
            int.TryParse(param.ToString(), out i);
            if (Entries[i] != null)
            {
                Entries[i].Text = "";
                Entries[i].Focus();
            }
        }

        protected override async void ReadOtpFromMessage(string message)
        {
            if (string.IsNullOrWhiteSpace(message))
                return;

            for (int i = 0; i < message.Length; i++)
            {
                // Characters beyond the number of boxes are ignored. Each write is followed by a
                // 10 ms wait.
                if (i >= Entries.Count) break;
                var entry = Entries[i];
                entry.Text = message[i].ToString();
                await Task.Delay(10);
            }
        }

        protected override void VerifyByPhone()
        {
            // Reset first so that a repeated check does not append to an earlier code.
            VerifyCode = "";
            foreach (var entry in Entries)
            {
                VerifyCode += entry.Text;
            }
            base.VerifyByPhone();
        }

    }
}
