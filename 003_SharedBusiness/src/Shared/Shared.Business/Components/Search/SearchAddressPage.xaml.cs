using Shared.Business.Resources;
using Shared.Core;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.Components.Search
{
    public partial class SearchAddressPage : LfContentPage
    {
    }
}
