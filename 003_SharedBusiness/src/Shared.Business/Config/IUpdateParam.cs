namespace Shared.Business.Config
{
    /// <summary>
    /// A view model that takes two new parameters after it was created.
    /// </summary>
    public interface IUpdateParam<T1, T2>
    {
        void UpdateParam(T1 t, T2 value);
    }
}
