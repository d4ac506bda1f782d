using System.Diagnostics.CodeAnalysis;
using Shared.Business.Data;
using Shared.Core.Extender;
using Shared.Core.Manager;
using Shared.Core.Utility;
using Shared.Core.Views.Components;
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
            ViewModel = BindingContext.CastObject<PromotionCodeTabViewModel>();
        }
    }
}
