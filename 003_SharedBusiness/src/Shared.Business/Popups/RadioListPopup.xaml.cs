/*
 * Shows a bottom popup listing radio items. Show builds the page, copies the title and
 * background-close flag, binds a PopupListViewModel that wraps the params, and displays it.
 * Tapping an item checks it, closes the popup and then reports that item to ItemClick.
 */
using Shared.Core.Behavior;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Widget;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RadioListPopup : BottomPopupPage
    {
        public RadioListPopup()
        {
            InitializeComponent();
        }

        public static void Show<T>(RadioListParams<T> param)
        {
            RadioListPopup popup = new RadioListPopup
            {
                Title = param.Title,
                CloseWhenBackgroundIsClicked = param.CloseWhenBackgroundIsClicked
            };

            PopupListViewModel<T> viewModel = new PopupListViewModel<T>();
            // The view model reads the caller's DataSource through DataSet, so it must be filled
            // before the binding is set.
            viewModel.UpdateParam(param);
            popup.BindingContext = viewModel;

            LfPopupPage.Show(popup);
        }
    }

    public class PopupListViewModel<T> : BindableLayoutViewModel<RadioListItem<T>>
    {
        RadioListParams<T> Params { get; set; }

        public void UpdateParam(RadioListParams<T> param)
        {
            Params = param;
            DataSet = param.DataSource;
        }

        public override async void ItemTappedExecute(RadioListItem<T> t)
        {
            // Matching is by Key only, so every item sharing the tapped key becomes checked. For
            // example, tapping an item with key 2 among keys 1, 2, 2 checks the last two.
            foreach(var item in DataSet)
            {
                item.Checked = item.Key == t.Key;
            }

            // ItemClick runs only after the dismissal has finished. It is skipped when Params or
            // its ItemClick is null.
            await LfPopupPage.DismissAsync();

            Params?.ItemClick?.Invoke(t);
        }
    }
}
