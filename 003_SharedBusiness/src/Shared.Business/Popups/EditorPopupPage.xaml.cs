/*
 * A bottom popup asks for one line of text and hands it to a callback that the caller supplies.
 * The page's constructor passes an EditorPopupParam to its view model, which copies the subtitle
 * and placeholder into its bindable state. The Reason entry takes focus when the view is created.
 * Accept closes the popup and then calls the callback with the entered text, while Dismiss only
 * closes it.
 */
using Rg.Plugins.Popup.Pages;
using Shared.Business.Resources;
using Shared.Core;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.XForms.Border;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditorPopupPage : BottomPopupPage
    {
        public EditorPopupPage(EditorPopupParam param)
        {
            InitializeComponent();

            // This relies on InitializeComponent having set the binding context to an
            // EditorPopupPageViewModel, so it must run after that call.
            BindingContext.CastObject<EditorPopupPageViewModel>().UpdateParam(param);
        }
    }

    #region ViewModel
    public class EditorPopupPageViewModel : ViewModel
    {
        #region Property

        private string _subTitle;
        private EntryViewModel _reason;
        /// <summary>
        /// Stays null until UpdateParam runs, and AcceptExecute reads it.
        /// </summary>
        private EditorPopupParam _param;

        public EntryViewModel Reason
        {
            get { return _reason; }
            set { SetProperty(ref _reason, value); }
        }

        public string SubTitle
        {
            get { return _subTitle; }
            set { this.SetProperty(ref _subTitle, value); }
        }

        public DelegateCommand DismissCommand { get; set; }
        public DelegateCommand AcceptCommand { get; set; }
        #endregion

        #region Constructor
        public EditorPopupPageViewModel()
        {
            this.DismissCommand = new DelegateCommand(() => { LfPopupPage.DismissAsync(); }, 500);

            AcceptCommand = new DelegateCommand(AcceptExecute, 500);
            this.Reason = new EntryViewModel(null, 500);
        }


        /// <summary>
        /// Update parrams when updating view
        /// </summary>
        /// <param name="param"></param>
        public void UpdateParam(EditorPopupParam param)
        {
            _param = param;
            SubTitle = param.SubTitle;
            // A null PlaceHolder falls back to the subtitle, so new EditorPopupParam("Reason", cb)
            // shows "Reason" as the placeholder, while an empty string is kept as it is.
            Reason.Placeholder = param.PlaceHolder ?? SubTitle;
        }

        public override void OnCreateView()
        {
            base.OnCreateView();

            this.Reason.IsFocused = true;
        }

        #endregion

        #region Method

        /// <summary>
        /// Handle for Accept to add Reason
        /// </summary>
        private void AcceptExecute()
        {
            // The dismissal is started but not awaited, so the callback runs while the popup is
            // still closing.
            LfPopupPage.DismissAsync();

            // With no callback set, the entered text is dropped.
            _param.Callback?.Invoke(Reason.Text);
        }

        #endregion
    }

    public class EditorPopupParam
    {
        public string SubTitle { get; set; }
        public string PlaceHolder { get; set; }

        public Action<string> Callback { get; set; }

        /// <summary>
        /// PlaceHolder is left null here and can be set with an object initializer.
        /// </summary>
        public EditorPopupParam(string subTitle, Action<string> callback)
        {
            SubTitle = subTitle;

            Callback = callback;
        }
    }

    #endregion
}
