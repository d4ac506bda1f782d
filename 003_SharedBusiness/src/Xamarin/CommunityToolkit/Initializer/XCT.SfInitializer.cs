/*
 * Invokes Helpers.XCT.Init from an internal sealed class's single method.
 */
namespace Xamarin.CommunityToolkit.Initializer
{
    internal sealed class XCTInitCaller
    {
        public void CallInit() {
            Helpers.XCT.Init();
        }
    }
}
