/*
 * Makes this partner's booking flow use JalbeTorNextFragment instead of the base next fragment.
 */
using Shared.Business.Components;
using Shared.Business.Components.Home.Main;

namespace Shared.Business.PartnerComponents.JalbeTor
{
    public class NavigationNextPageByJalbeTor : NavigationNextPage
    {

        public override NextFragment GetBookNextFragment(IPageViewModel pageViewModel)
        {
            return new JalbeTorNextFragment(pageViewModel);
        }
    }
}
