namespace Shared.Data.Interface
{
    /// <summary>A model that fills itself from a realm entity.</summary>
    public interface IRealmMap<T>
    {
        void ConvertFrom(T source);
    }
}
