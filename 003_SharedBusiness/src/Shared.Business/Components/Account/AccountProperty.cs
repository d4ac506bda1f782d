/*
 * Holds the bindable state of an account form as one view model per field, built from an
 * AccountConfig that decides which fields are shown and which are required. A caller first runs
 * OnSetupSignUp or OnSetupEdit to create the field objects, then may fill them from a User with
 * UpdateUserInfo and attach a language model with InitLanguage; these return the same instance so
 * calls can be chained. Before submitting, IsValidateForm clears old error flags, trims text and
 * checks the fields in a fixed order, stopping at the first failure with a toast and an error flag
 * on that field. The date of birth is kept both as a DateTime Model and as formatted Text, set
 * either from the user's stored value or through a date picker.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Shared.Business.Config;
using Shared.Business.Languages;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Shared.Core.Widget.datepicker;
using Xamarin.Essentials;
using Xamarin.Forms;
using Color = Xamarin.Forms.Color;

namespace Shared.Business.Components.Account
{
    /// <summary>
    /// Every property setter goes through SetProperty from BindableBase, so replacing a whole field
    /// object, as the setup methods do, is reported to the bound view.
    /// </summary>
    public class AccountProperty : BindableBase
    {
        private EntryRequireViewModel _phone;
        private EntryRequireViewModel _email;
        private EntryRequireViewModel _name;
        private ImageSource _imageUrl;
        private EntryRequireViewModel _address;
        private EntryViewModel _presenterReference;
        private EntryViewModel _presenterReferenceName;
        private RadioButtonViewModel<int> _gender;
        private EntryRequireViewModel<DateTime> _dateOfBirth;
        private ComboBoxViewModel<ComboBoxItemViewModel<NameType>> _nameTypeComboBox;
        private CheckBoxViewModel _termsConditions;
        private LanguageViewModel _language;

        public EntryRequireViewModel Address
        {
            get => _address;
            set => SetProperty(ref _address, value);
        }
        public EntryRequireViewModel PhoneNumber
        {
            get => _phone;
            set => SetProperty(ref _phone, value);
        }

        public ImageSource ImageUrl
        {
            get => _imageUrl;
            set => SetProperty(ref _imageUrl, value);
        }

        public EntryRequireViewModel Email
        {
            get => _email;
            set => SetProperty(ref _email, value);
        }

        public EntryRequireViewModel Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        public EntryViewModel PresenterReference
        {
            get => _presenterReference;
            set => SetProperty(ref _presenterReference, value);
        }

        public EntryViewModel PresenterReferenceName
        {
            get => _presenterReferenceName;
            set => SetProperty(ref _presenterReferenceName, value);
        }

        public RadioButtonViewModel<int> Gender
        {
            get => _gender;
            set => SetProperty(ref _gender, value);
        }
        public EntryRequireViewModel<DateTime> DateOfBirth
        {
            get => _dateOfBirth;
            set => SetProperty(ref _dateOfBirth, value);
        }
        public ComboBoxViewModel<ComboBoxItemViewModel<NameType>> NameTypeComboBox
        {
            get => _nameTypeComboBox;
            set => SetProperty(ref _nameTypeComboBox, value);
        }

        public CheckBoxViewModel TermsConditions
        {
            get => _termsConditions;
            set => SetProperty(ref _termsConditions, value);
        }
        /// <summary>
        /// A plain auto-property without change notification; only OnSetupSignUp assigns it, so
        /// after OnSetupEdit alone it keeps whatever value it had before.
        /// </summary>
        public DelegateCommand PolicyCommand { get; set; }
        public LanguageViewModel Language
        {
            get => _language;
            set => SetProperty(ref _language, value);
        }

        /// <summary>
        /// Replaces every field object with a new instance, so any earlier text, selection or error
        /// flag is discarded.
        /// </summary>
        public AccountProperty OnSetupSignUp(AccountConfig accountConfig)
        {
            // The phone field takes no config flag, so its visibility and required state are left
            // at the EntryRequireViewModel defaults.
            PhoneNumber = new EntryRequireViewModel();
            Name = new EntryRequireViewModel
            {
                IsVisible = accountConfig.IsName,
                Placeholder = accountConfig.IsRequiredName ? Resources.Strings.UserNameDefaultRequired : Resources.Strings.UserNameDefault,
                IsRequiredInput = accountConfig.IsRequiredName
            };

            // Email is required only when it is both shown and flagged required, but the
            // placeholder choice reads IsRequiredEmail alone.
            Email = new EntryRequireViewModel
            {
                Placeholder = accountConfig.IsRequiredEmail ? Resources.Strings.UserEmailDefaultRequired : Resources.Strings.UserEmailDefault,
                IsVisible = accountConfig.IsEmail,
                IsRequiredInput = accountConfig.IsEmail && accountConfig.IsRequiredEmail
            };
            // Address is required only when all three flags hold; for example, IsAddress and
            // IsRequiredAddress true with IsSignup false give an optional field with the default
            // placeholder.
            var isAddressRequired = accountConfig.IsAddress && accountConfig.IsRequiredAddress && accountConfig.IsSignup;

            Address = new EntryRequireViewModel
            {
                IsRequiredInput = isAddressRequired,
                Placeholder = isAddressRequired ? Resources.Strings.UserAddressDefaultRequired : Resources.Strings.UserAddressDefault,
                IsVisible = accountConfig.IsAddress
            };

            InitNameTypeComboBox(accountConfig.IsMrs);

            PresenterReference = new EntryViewModel
            {
                IsVisible = accountConfig.IsReference
            };

            Gender = new RadioButtonViewModel<int>
            {
                IsVisible = accountConfig.IsGender
            };
            // Gender must already be set here because the margin depends on it: with the gender
            // row hidden, date of birth gets a top margin of 15, otherwise none.
            DateOfBirth = new EntryRequireViewModel<DateTime>
            {
                IsVisible = accountConfig.IsDob,
                IsRequiredInput = accountConfig.IsDob && accountConfig.IsRequiredDob,
                Placeholder = accountConfig.IsRequiredDob ? Resources.Strings.UserDateOfBirthRequired : Resources.Strings.UserDateOfBirthDefault,
                Margin = Gender.IsVisible ? new Thickness() : new Thickness(0, 15, 0, 0)
            };

            // The toggle reads the TermsConditions property when it runs, after this assignment
            // has finished, so it flips the checkbox created here; the box starts checked.
            TermsConditions = new CheckBoxViewModel(() => {
                    TermsConditions.IsChecked = !TermsConditions.IsChecked;
                }) {
                IsChecked = true
            };
            PolicyCommand = new DelegateCommand(ViewPolicy);
            return this;
        }

        /// <summary>
        /// Builds a two-item list with Mr first, so SelectedIndex 0 makes Mr the default choice.
        /// </summary>
        private void InitNameTypeComboBox(bool isVisible) {
            var list = new ObservableCollection<ComboBoxItemViewModel<NameType>> {
                new ComboBoxItemViewModel<NameType>(NameType.Mr, Strings.Male),
                new ComboBoxItemViewModel<NameType>(NameType.Mrs, Strings.Female)
            };
            NameTypeComboBox = new ComboBoxViewModel<ComboBoxItemViewModel<NameType>>(list){
                IsVisible = isVisible,
                SelectedIndex= 0
            };
        }

        /// <summary>
        /// Matches OnSetupSignUp except that date of birth gets no placeholder and neither
        /// TermsConditions nor PolicyCommand is created.
        /// </summary>
        public AccountProperty OnSetupEdit(AccountConfig accountConfig)
        {
            PhoneNumber = new EntryRequireViewModel();
            Name = new EntryRequireViewModel
            {
                IsVisible = accountConfig.IsName,
                Placeholder = accountConfig.IsRequiredName ? Resources.Strings.UserNameDefaultRequired : Resources.Strings.UserNameDefault,
                IsRequiredInput = accountConfig.IsRequiredName
            };

            Email = new EntryRequireViewModel
            {
                Placeholder = accountConfig.IsRequiredEmail ? Resources.Strings.UserEmailDefaultRequired : Resources.Strings.UserEmailDefault,
                IsVisible = accountConfig.IsEmail,
                IsRequiredInput = accountConfig.IsEmail && accountConfig.IsRequiredEmail
            };
            // Uses the same IsSignup condition as sign-up, so on an edit form built from a config
            // with IsSignup false the address is never required.
            var isAddressRequired = accountConfig.IsAddress && accountConfig.IsRequiredAddress && accountConfig.IsSignup;
            Address = new EntryRequireViewModel
            {
                IsRequiredInput = isAddressRequired,
                Placeholder = isAddressRequired ? Resources.Strings.UserAddressDefaultRequired : Resources.Strings.UserAddressDefault,
                IsVisible = accountConfig.IsAddress
            };

            InitNameTypeComboBox(accountConfig.IsMrs);

            PresenterReference = new EntryViewModel
            {
                IsVisible = accountConfig.IsReference
            };

            Gender = new RadioButtonViewModel<int>{
                IsVisible = accountConfig.IsGender
            };
            DateOfBirth = new EntryRequireViewModel<DateTime>
            {
                IsVisible = accountConfig.IsDob,
                IsRequiredInput = accountConfig.IsDob && accountConfig.IsRequiredDob,
                Margin = Gender.IsVisible ? new Thickness() : new Thickness(0, 15, 0, 0)
            };
            return this;
        }

        /// <summary>
        /// Needs one of the setup methods to have run first, because it writes to the field objects
        /// without null checks.
        /// </summary>
        public AccountProperty UpdateUserInfo(User user)
        {
            PhoneNumber.Text = user.Phone;
            Name.Text = user.Name;
            Email.Text = user.Email;
            Address.Text = user.Address;
            // A stored value of zero or less leaves Model untouched; otherwise the number is
            // passed to Second2DateTime as seconds.
            if (user.DateOfBirth > 0)
            {
                DateOfBirth.Model = DateTimeExtender.Second2DateTime((long) user.DateOfBirth);
            }
            // A Model still at its default value means no date was ever set, so the text is
            // cleared and the gray color marks the field as empty.
            if (!DateOfBirth.Model.IsDefault())
            {
                // For example, 5 March 1990 is shown as "05/03/1990".
                DateOfBirth.Text = DateOfBirth.Model.ToString(FormatDateOfBirth);
                DateOfBirth.TextColor = Color.Black;
            }
            else
            {
                DateOfBirth.Text = string.Empty;
                DateOfBirth.TextColor = Colors.GalteTixColorGray;
            }
            // Neither setup method creates PresenterReferenceName, hence the null checks on both
            // reference fields.
            if (PresenterReferenceName != null) PresenterReferenceName.Text = user.ReferUser;
            if (PresenterReference != null) PresenterReference.Text = user.ReferCode;
            return this;
        }

        /// <summary>
        /// Checks run in the order phone, name, address, date of birth, email, and the first
        /// failure returns false, so only one toast appears per attempt.
        /// </summary>
        public virtual bool IsValidateForm()
        {
            ResetError();
            Trim();
            if (PhoneNumber.IsVisible)
            {
                // The callback maps the reported error kind to a message through
                // PhoneNumberErrorAlerts and marks the field as in error.
                var isPhone = PhoneNumberUtils.IsValid(PhoneNumber.Text?.Trim(), error =>
                {
                    Toast.Show(PhoneNumberErrorAlerts[error], ToastDuration.SHORT);
                    PhoneNumber.IsError = true;
                });

                if (!isPhone) return false;
            }

            if (Name.IsVisible && Name.IsRequiredInput && string.IsNullOrWhiteSpace(Name.Text))
            {
                Toast.Show(Resources.Strings.UserRegisterNameEmpty, ToastDuration.SHORT);
                Name.IsError = true;
                return false;
            }
            if (Address.IsVisible && Address.IsRequiredInput && string.IsNullOrWhiteSpace(Address.Text))
            {
                Toast.Show(Resources.Strings.UserRegisterAddressEmpty, ToastDuration.SHORT);
                Address.IsError = true;
                return false;
            }
            // The required check looks at Text rather than Model, since Text is what is cleared
            // when no date is set.
            if (DateOfBirth != null && DateOfBirth.IsVisible && DateOfBirth.IsRequiredInput && string.IsNullOrWhiteSpace(DateOfBirth.Text))
            {
                Toast.Show(Resources.Strings.DateOfBirthRequired, ToastDuration.SHORT);
                DateOfBirth.IsError = true;
                return false;
            }
            if (Email.IsVisible)
            {
                // The required flag goes to EmailUtils.IsValid, which decides through the callback
                // which message to show.
                var isEmail = EmailUtils.IsValid(Email.Text, Email.IsRequiredInput, error =>
                {
                    Toast.Show(EmailErrorAlerts[error], ToastDuration.SHORT);
                    Email.IsError = true;
                });

                if (!isEmail) return false;
            }
            return true;
        }

        /// <summary>
        /// PresenterReference must be non-null here, which holds once a setup method has run; date
        /// of birth and the reference name are not trimmed.
        /// </summary>
        public void Trim()
        {
            PhoneNumber.Text = PhoneNumber.Text?.Trim();
            Name.Text = Name.Text?.Trim();
            Email.Text = Email.Text?.Trim();
            Address.Text = Address.Text?.Trim();
            PresenterReference.Text = PresenterReference.Text?.Trim();
        }

        /// <summary>
        /// Only DateOfBirth is null-checked; the other four fields are assumed to exist.
        /// </summary>
        public void ResetError()
        {
            PhoneNumber.IsError =  Name.IsError = Email.IsError = Address.IsError = false;
            if (DateOfBirth != null) DateOfBirth.IsError = false;
        }

        /// <summary>
        /// Each access builds a new dictionary, and only the two listed error kinds have messages.
        /// </summary>
        public static IDictionary<PhoneNumberError, string> PhoneNumberErrorAlerts =>
            new Dictionary<PhoneNumberError, string> {
                {PhoneNumberError.Empty, Resources.Strings.UserRegisterPhoneEmpty},
                {PhoneNumberError.InvalidPattern, Resources.Strings.AccountsPatternPhone},
            };

        public static IDictionary<EmailError, string> EmailErrorAlerts => new Dictionary<EmailError, string>
        {
            {EmailError.Empty, Resources.Strings.UserRegisterEmailEmpty},
            {EmailError.InvalidPattern, Resources.Strings.AccountsPatternEmail}
        };

        /// <summary>
        /// Day/month/year, used both when loading a user and after a date is picked.
        /// </summary>
        public const string FormatDateOfBirth = "dd/MM/yyyy";

        /// <summary>
        /// Fills the terms URL template with SessionStore.Net.Admin and opens it in the
        /// system-preferred browser with the title shown and the app's primary color on the
        /// toolbar.
        /// </summary>
        private async void ViewPolicy()
        {
            var url = Resources.ConfigSystem.TermOfUserUrl.Formats(SessionStore.Net.Admin);
            var options = new BrowserLaunchOptions
            {
                LaunchMode = BrowserLaunchMode.SystemPreferred,
                TitleMode = BrowserTitleMode.Show,
                PreferredToolbarColor = Shared.Core.Resources.Colors.Primary,
                PreferredControlColor = Color.White
            };
            await Browser.OpenAsync(url, options);
        }

        /// <summary>
        /// Replaces any earlier language model; the optional action is passed through to
        /// LanguageViewModel unchanged.
        /// </summary>
        public AccountProperty InitLanguage(Language language, Action action = null)
        {
            Language = new LanguageViewModel(language, action);
            return this;
        }

        public AccountProperty ShowDatePicker(SfDatePicker datePicker) {
            // Opens on the current date when no text is set, else on the stored Model; with a null
            // picker nothing is shown but the instance is still returned.
            datePicker?.Show(string.IsNullOrWhiteSpace(DateOfBirth.Text) ? DateTime.Now : DateOfBirth.Model,
                date => {
                    // The picked value is converted by the picker, then written to both Model and
                    // Text so the two stay in step.
                    var selected = datePicker.GetDateTimeSelected(date);
                    DateOfBirth.Model = selected;
                    DateOfBirth.Text = selected.ToString(FormatDateOfBirth);
                });
            return this;
        }
    }
}
