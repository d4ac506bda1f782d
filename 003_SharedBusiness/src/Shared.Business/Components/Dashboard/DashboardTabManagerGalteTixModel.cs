using Shared.Business.Form;

namespace Shared.Business.Components.Dashboard
{
    /// <summary>
    /// One button of a dashboard's own tab bar (the tab view shows no header): the header content that is
    /// coloured as active or inactive.
    /// </summary>
    public class DashboardTabManagerGalteTixModel
    {
        public TabItemHeaderContent HeaderContent { get; set; }
    }
}
