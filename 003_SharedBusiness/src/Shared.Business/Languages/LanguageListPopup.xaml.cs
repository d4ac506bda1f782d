/*
 * Shows a bottom popup listing the enabled languages, with the current session language checked.
 * Show creates the popup and fills its view model through UpdateParam before displaying it.
 * Tapping a different language closes the popup and asks for confirmation. Only on acceptance is
 * the choice saved to preferences and the app restarted.
 */
using Shared.Business.Popups;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Widget;
using System.Linq;
using Syncfusion.DataSource.Extensions;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Languages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LanguageListPopup : BottomPopupPage
    {
        public LanguageListPopup()
        {
            InitializeComponent();
        }

        public static void Show()
        {
            var popup = new LanguageListPopup();
            // The list has to be filled before the popup is shown, because the view model starts
            // with no DataSet of its own.
            popup.BindingContext.CastObject<LanguageListPopupViewModel>().UpdateParam();
            LfPopupPage.Show(popup);
        }
    }

    public class LanguageListPopupViewModel : BindableLayoutViewModel<LanguageViewModel>
    {
        public void UpdateParam()
        {
            DataSet = LanguageManager.Languages.Select(pair => new LanguageViewModel(pair)
            {
                Checked = pair.LocaleLanguage == SessionStore.Current.Language
            }).ToObservableCollection();
        }

        public override async void ItemTappedExecute(LanguageViewModel t)
        {
            // Tapping the language already in use does nothing: the popup stays open and no dialog
            // appears.
            if (t.Model.LocaleLanguage == SessionStore.Current.Language)
            {
                return;
            }

            // The popup is dismissed before the confirmation dialog is shown, so the two are never
            // on screen together.
            await LfPopupPage.DismissAsync();

            await PairDialog.Get().SetMessage(Strings.SelectLanguageAlert.Formats(t.Translate + " - " + t.Native)).SetAcceptAction(popup =>
            {
                // The new language is persisted only inside the accept action; declining leaves
                // preferences and the session unchanged.
                Shared.Core.StoragePreference.SharedPreference.Language = t.Model.LocaleLanguage;

                PageMap.RestartApp();
            }).Show();
        }
    }
}
