/*
 * Shows a note editor: callers bundle a title, sub-header, holder text, starting text and accept
 * and cancel callbacks into a params object, which the constructor hands to the page's view model,
 * and the editor takes focus when the view is created.
 */
using System;
using System.CodeDom.Compiler;
using Shared.Business.Resources;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Form
{
    public class EditNotePageParams
    {
        public string Title { get; set; }
        public string SubHeader { get; set; }
        public string TextHolder { get; set; }
        public string Text { get; set; }
        public Action<string> Accept { get; set; }
        public Action Cancel { get; set; }
    }

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditNotePage
        : LfContentPage
    {
        public EditNotePage(EditNotePageParams param)
        {
            InitializeComponent();

            // This must stay after InitializeComponent, which builds the page from its XAML; the
            // cast expects the BindingContext to hold an EditNotePageViewModel.
            BindingContext.CastObject<EditNotePageViewModel>().EditNotePageParams = param;
        }

        public override void OnCreateView()
        {
            base.OnCreateView();

            Editor.Focus();
        }
    }
}
