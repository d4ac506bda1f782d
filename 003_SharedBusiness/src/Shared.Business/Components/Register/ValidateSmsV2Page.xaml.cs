/*
 * Runs a four-box SMS code input where each box holds one digit and the view model is handed the
 * boxes in order. Each box's text handler rejects non-digits, enables and focuses the next box
 * after a digit, splits a multi-character value between this box and the next, and on an emptied
 * box selects and focuses the previous one. DisableTextChange is a one-shot flag set before a
 * programmatic Text write so that box's handler skips the event the write raises.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Register
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ValidateSmsV2Page
    {
        private List<BackspaceListenerEntry> Entries { get; set; } = new List<BackspaceListenerEntry>();

        public ValidateSmsV2Page()
        {
            InitializeComponent();

            // Add order is box order, so Entries[0] is the first digit.
            Entries.Add(Entry0);
            Entries.Add(Entry1);
            Entries.Add(Entry2);
            Entries.Add(Entry3);

            BindingContext.CastObject<ValidateSmsJalbeTorViewModel>().Entries = Entries;
        }

        private void Entry0_OnTextChanged(object? sender, TextChangedEventArgs e)
        {
            var entry = (BackspaceListenerEntry) sender!;
            // The flag is consumed here, so only the one event raised by another handler's write
            // is skipped and the next user edit goes through.
            if (entry.DisableTextChange)
            {
                entry.DisableTextChange = false;
                return;
            }

            if (!IsValidate(entry, e))
                return;

            if (!string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                // Example: pasting "47" into Entry0 puts "7" in Entry1 and "4" back in Entry0;
                // with "123" Entry1 gets "3" and Entry0 gets "1".
                if (e.NewTextValue.Length > 1)
                {
                    Entry1.DisableTextChange = true;
                    Entry1.Text = e.NewTextValue[e.NewTextValue.Length - 1].ToString();
                    Entry1.SelectionLength = entry.Text.Length;

                    entry.DisableTextChange = true;
                    entry.Text = e.NewTextValue[0].ToString();
                }

                // Entry1 is enabled only after Entry0 holds a digit.
                Entry1.IsEnabled = true;
                Entry1.Focus();
            }
        }

        private void Entry1_OnTextChanged(object? sender, TextChangedEventArgs e)
        {
            var entry = (BackspaceListenerEntry) sender!;
            if (entry.DisableTextChange)
            {
                entry.DisableTextChange = false;
                return;
            }

            if (!IsValidate(entry, e))
                return;

            if (!string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                if (e.NewTextValue.Length > 1)
                {
                    Entry2.DisableTextChange = true;
                    Entry2.Text = e.NewTextValue[e.NewTextValue.Length - 1].ToString();
                    Entry2.SelectionLength = entry.Text.Length;

                    entry.DisableTextChange = true;
                    entry.Text = e.NewTextValue[0].ToString();
                }

                Entry2.IsEnabled = true;
                Entry2.Focus();
            }
            else
            {
                // Selecting Entry0's text means the next key typed there replaces its digit
                // instead of adding to it.
                Entry0.SelectionLength = Entry0.Text.Length;
                Entry0.Focus();
            }
        }

        private void Entry2_OnTextChanged(object? sender, TextChangedEventArgs e)
        {
            var entry = (BackspaceListenerEntry) sender!;
            if (entry.DisableTextChange)
            {
                entry.DisableTextChange = false;
                return;
            }

            if (!IsValidate(entry, e))
                return;

            if (!string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                if (e.NewTextValue.Length > 1)
                {
                    Entry3.DisableTextChange = true;
                    Entry3.Text = e.NewTextValue[e.NewTextValue.Length - 1].ToString();
                    Entry3.SelectionLength = entry.Text.Length;

                    entry.DisableTextChange = true;
                    entry.Text = e.NewTextValue[0].ToString();
                }

                Entry3.IsEnabled = true;
                Entry3.Focus();
            }
            else
            {
                Entry1.SelectionLength = Entry1.Text.Length;
                Entry1.Focus();
            }
        }

        private void Entry3_OnTextChanged(object? sender, TextChangedEventArgs e)
        {
            var entry = (BackspaceListenerEntry) sender!;
            if (entry.DisableTextChange)
            {
                entry.DisableTextChange = false;
                return;
            }

            if (!IsValidate(entry, e))
                return;

            // The last box has no box after it, so emptying it only steps back to Entry2.
            if (string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                Entry2.SelectionLength = Entry2.Text.Length;
                Entry2.Focus();
            }
            else
            {
                if (e.NewTextValue.Length > 1)
                    entry.Text = e.NewTextValue[e.NewTextValue.Length - 1].ToString();
            }
        }

        private bool IsValidate(BackspaceListenerEntry entry, TextChangedEventArgs e)
        {
            // Empty or whitespace text counts as valid so the handlers can still move focus back
            // on backspace.
            if (string.IsNullOrWhiteSpace(e.NewTextValue))
                return true;

            if (!e.NewTextValue.All(char.IsDigit))
            {
                // Clearing the box raises its handler again with empty text, which takes the
                // step-back branch in Entry1 to Entry3.
                entry.Text = "";
                return false;
            }

            return true;
        }
    }
}
