namespace Shared.Core.Dependency
{
    /// <summary>
    /// Platform image retrieval service (RetrieveImageService.Current).
    /// </summary>
    public interface IRetrieveImage
    {
    }
}
