namespace Shared.Core.MVVM
{
    /// <summary>
    /// View model of a page opened with a parameter.
    /// </summary>
    public class BaseViewModel<T> : ViewModel
    {
        public T Param { get; private set; }

        public virtual void SetParam(T param)
        {
            Param = param;
        }
    }
}
