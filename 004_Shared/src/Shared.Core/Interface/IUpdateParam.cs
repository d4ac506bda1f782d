namespace Shared.Core.Interface
{
    /// <summary>
    /// A view model that takes a new parameter after it was created.
    /// </summary>
    public interface IUpdateParam<T>
    {
        void UpdateParam(T t);
    }
}
