namespace Shared.Data.Interface
{
    /// <summary>Marks a class as a stored entity.</summary>
    public interface IEntity
    {
    }
}
