/*
 * Drives a full sign-up form: the constructor wires language selection and the date-of-birth
 * command, and UpdateParam later supplies the date picker and prefilled phone number. Registering
 * validates the form in a fixed order, stopping at the first failure, then delegates to
 * DoRegisterV5.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Shared.Business.Components.Account;
using Shared.Business.Languages;
using Shared.Business.Resources;
using Shared.Core.Constant;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Utilities;
using Shared.Core.Widget.datepicker;

namespace Shared.Business.Components.Register
{
    public class SignUpFullOptionViewModel : RegisterPageViewModel
    {
        /// <summary>
        /// Stays unset until UpdateParam assigns it.
        /// </summary>
        private SfDatePicker DateTimePicker { get; set; }

        public SignUpFullOptionViewModel()
        {
            Property.InitLanguage(LanguageManager.Active, LanguageListPopup.Show);

            // The lambda reads DateTimePicker when invoked, not at construction, so it uses the
            // picker later set by UpdateParam.
            Property.DateOfBirth.CommandExecute = () =>
            {
                Property.ShowDatePicker(DateTimePicker);
            };
        }

        public void UpdateParam(SfDatePicker datePicker, string phoneNumber)
        {
            DateTimePicker = datePicker;
            // Accepts only a date strictly earlier than now; a date equal to or after now shows a
            // toast and is rejected.
            DateTimePicker.IsDateValid = (ObservableCollection<object> date) =>
            {
                if (DateTimePicker.GetDateTimeSelected(date).CompareTo(DateTime.Now) < 0)
                {
                    return true;
                }

                Toast.Show(Strings.DateOfBirthMustBeEarlier, ToastDuration.Short);
                return false;

            };
            Property.PhoneNumber.Text = phoneNumber;
        }

        protected override async Task DoRegister()
        {
            await DoRegisterV5();
        }

        protected override bool ValidateRegisterForm()
        {
            // Clears earlier error flags and trims input before any check runs.
            Property.ResetError();
            Property.Trim();

            // Checks run network, phone, name, birth date, then email; the first failure shows a
            // toast, flags its field and returns false, so later fields go unchecked.
            if (!Utils.IsNetConnected())
            {
                Toast.Show(Strings.InvalidNetwork, ToastDuration.Short);
                return false;
            }

            if (!PhoneNumberUtils.IsValid(Property.PhoneNumber.Text?.Trim(), delegate (PhoneNumberError error)
            {
                Toast.Show(AccountProperty.PhoneNumberErrorAlerts[error], ToastDuration.Short);
                Property.PhoneNumber.IsError = true;
            })) return false;

            if (Property.Name.IsRequiredInput && String.IsNullOrWhiteSpace(Property.Name.Text))
            {
                Toast.Show(Strings.UserRegisterNameEmpty, ToastDuration.Short);
                Property.Name.IsError = true;
                return false;
            }

            if (Property.DateOfBirth.IsRequiredInput && Property.DateOfBirth.Model.IsDefault())
            {
                Toast.Show(Strings.DateOfBirthRequired, ToastDuration.Short);
                Property.DateOfBirth.IsError = true;
                return false;
            }

            // Email may be empty unless IsRequiredInput is set.
            if (!EmailUtils.IsValid(Property.Email.Text, Property.Email.IsRequiredInput, delegate (EmailError error)
            {
                Toast.Show(AccountProperty.EmailErrorAlerts[error], ToastDuration.Short);
                Property.Email.IsError = true;
            })) return false;

            return true;
        }

        protected override bool IsInfoChange()
        {
            // Gender is compared as an int; birth date counts only when visible and set, compared
            // in seconds.
            var c = base.IsInfoChange() || Convert.ToInt32(User.Gender) != Property.Gender.Value;
            if (Property.DateOfBirth.IsVisible && !Property.DateOfBirth.Model.IsDefault())
                c = c || User.DateOfBirth != Property.DateOfBirth.Model.CurrentSeconds();

            return c;
        }

        public override bool OnBackButtonPressed()
        {
            NativeHelperService.Current.CloseKeyboard();
            // Passes the typed phone number to the sign-in page; returning true marks the back
            // press handled.
            RegisterUtils.Back(RegisterUtils.GetSignInPage(Property.PhoneNumber.Text));
            return true;
        }
    }
}
