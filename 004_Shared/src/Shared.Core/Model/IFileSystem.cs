using System;
using System.Threading.Tasks;

namespace Shared.Core.Model
{
    /// <summary>
    /// Platform file services: the public folder and saving a screenshot of the current page.
    /// </summary>
    public interface IFileSystem
    {
        string PublicExternalFolder { get; }

        /// <summary>
        /// Saves a capture of the screen under fileName; the callback gets the saved path, or null when it failed.
        /// </summary>
        Task CaptureAndSaveAsync(string fileName, Action<string> callback, string title);
    }
}
