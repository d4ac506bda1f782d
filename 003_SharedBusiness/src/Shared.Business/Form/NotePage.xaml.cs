/*
 * Displays a note string as the text of a single label on a content page.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Form
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotePage : ContentPage
    {
        public NotePage(string note)
        {
            InitializeComponent();
            Label.Text = note;
        }
    }
}
