/*
 * Declares a compiled-XAML view, built on MainGrid, whose constructor just loads its
 * markup-defined content.
 */
namespace Shared.Business.Components.Branch.Delivery {
    
    
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class OrderWaitDriverFragment : global::Shared.Business.Components.Home.Main.MainGrid {
        
        public OrderWaitDriverFragment() {
            // Named elements from the XAML exist only after this call.
            this.InitializeComponent();
        }
    }
}
