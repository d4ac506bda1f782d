namespace Shared.Core.Interface
{
    /// <summary>
    /// A page told when the app goes to the background and comes back.
    /// </summary>
    public interface IAppLifeCycle
    {
        void OnResume();

        void OnSleep();
    }
}
