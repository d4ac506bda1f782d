/*
 * Compiled-XAML view that builds its layout, then exposes its binding context as a typed view
 * model.
 */
using System.Diagnostics.CodeAnalysis;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace  Shared.Business.Components.Promotion
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PromotionCodeTabView
    {
        public PromotionCodeTabViewModel ViewModel { get; }
        
        public PromotionCodeTabView() {
            InitializeComponent();
            // Runs after InitializeComponent, so any BindingContext the XAML sets is already in
            // place.
            ViewModel = BindingContext.CastObject<PromotionCodeTabViewModel>();
        }
    }
}
