/*
 * Show turns companies into hotline rows, opens a CallCompanyPopup over them, and wires the given
 * action to both the popup's close command and the view model's AfterClose. A tap on a row
 * dismisses the popup, dials that row's number and then runs AfterClose, so the action runs after
 * a tap as well as after a close.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Shared.Business.Popups;
using Shared.Business.Storage.Bo;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.Form
{
    /// <summary>
    /// The list of company hotlines: a tap calls one. The action given to Show runs once the popup is done.
    /// </summary>
    public class CallCompanyPopupViewModel : ViewModel
    {
        private ObservableCollection<PhoneCompanyModel> _dataSet;

        public CallCompanyPopupViewModel()
        {
            ItemClickCommand = new DelegateCommand<PhoneCompanyModel>(ItemClickExecute, 500);
        }

        public ObservableCollection<PhoneCompanyModel> DataSet
        {
            get => _dataSet;
            set => SetProperty(ref _dataSet, value);
        }

        public DelegateCommand<PhoneCompanyModel> ItemClickCommand { get; }

        public Action AfterClose { get; set; }

        public static void Show(List<Company> companies, Action showPopup)
        {
            // Null companies give an empty list, and companies whose phone is null, empty or
            // whitespace are dropped, so with none left the popup opens with no rows.
            var models = (companies ?? new List<Company>())
                .Where(company => !string.IsNullOrWhiteSpace(company.Phone))
                .Select(company => new PhoneCompanyModel
                {
                    Image = company.GetIconSource(),
                    Name = company.GetDisplayName(),
                    Phone = company.Phone
                });
            var popup = new CallCompanyPopup(new ObservableCollection<PhoneCompanyModel>(models));
            popup.BindingContext.CastObject<CallCompanyPopupViewModel>().AfterClose = showPopup;
            popup.CloseCommand = new Command(_ => showPopup?.Invoke());
            LfPopupPage.ShowAsync(popup);
        }

        private async void ItemClickExecute(PhoneCompanyModel model)
        {
            if (model == null)
            {
                return;
            }

            // The popup is dismissed before dialling, and AfterClose runs only after both, so the
            // caller's action follows the call rather than the tap.
            await LfPopupPage.DismissAsync();
            Utils.CallPhone(model.Phone);
            AfterClose?.Invoke();
        }
    }
}
