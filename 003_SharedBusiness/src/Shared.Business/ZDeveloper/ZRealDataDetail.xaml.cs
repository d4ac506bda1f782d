/*
 * Shows a titled page that passes a given object to its view model.
 */
using Shared.Core.Extender;
using Shared.Core.Model;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static Shared.Core.Extender.ObjectExtender;
using Shared.Business.Resources;
using Syncfusion.ListView.XForms;
using Xamarin.CommunityToolkit.Extensions;

namespace Shared.Business.ZDeveloper
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZRealDataDetail : LfContentPage
    {
        public ZRealDataDetail(string title, object obj)
        {
            InitializeComponent();
            Title = title;
            // Comes after InitializeComponent, which loads the page's XAML and can set its
            // BindingContext; the object then goes to that context as a ZRealDataDetailViewModel.
            this.BindingContext.CastObject<ZRealDataDetailViewModel>().UpdateParam(obj);
        }
    }
}
