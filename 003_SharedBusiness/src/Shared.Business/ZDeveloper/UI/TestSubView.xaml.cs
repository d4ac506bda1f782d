/*
 * A page that shows a given view as its content, with an optional title.
 */
using Xamarin.Forms;

namespace Shared.Business.ZDeveloper.UI
{
    public partial class TestSubView
    {
        public TestSubView(View view, string title = null)
        {
            InitializeComponent();
            Content = view;
            Title = title;
        }
    }
}
