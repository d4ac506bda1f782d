/*
 * Grid subclass whose child layout comes from its compiled XAML markup, loaded once in the
 * constructor.
 */
using Shared.Business.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.MemberCard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MemberCardTabView : Grid
    {
        public MemberCardTabView()
        {
            // Creates the children declared in the XAML; named elements are null until this runs.
            InitializeComponent();
        }
    }
}
