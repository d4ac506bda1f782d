using Syncfusion.ListView.XForms;
using Xamarin.Forms;

namespace Shared.Core.Behavior
{
    /// <summary>
    /// Behavior the dashboard lists add to their SfListView; the lists need nothing more than the view's own.
    /// </summary>
    public class SfListViewBehaviors : Behavior<SfListView>
    {
    }
}
