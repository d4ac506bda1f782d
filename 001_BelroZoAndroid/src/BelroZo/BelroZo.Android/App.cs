/*
 * Android application class; adds nothing and inherits all behavior from BaseApp.
 */
using Shared.Business;

namespace BelroZo.Droid
{
    public class App : BaseApp
    {
    }
}
