/*
 * A list cell view whose layout comes from its compiled XAML, loaded by the constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Core.Resources;

namespace Shared.Core.Template
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ComboboxDefaultDataTemplate : ViewCell
    {
        public ComboboxDefaultDataTemplate()
        {
            InitializeComponent();
        }
    }
}
