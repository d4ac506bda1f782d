// Stand-in for Xamarin.Essentials (not served here): only the members this project calls, written from its callers.
using System.IO;

namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        public static string AppDataDirectory => DeviceState.AppDataDirectory;

        public static string CacheDirectory
        {
            get
            {
                var dir = DeviceState.CacheDirectory ?? Path.Combine(DeviceState.AppDataDirectory, "cache");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
    }

    public abstract class FileBase
    {
        protected FileBase(string fullPath)
        {
            FullPath = fullPath;
            FileName = Path.GetFileName(fullPath);
        }

        public string FullPath { get; }

        public string FileName { get; set; }

        public System.Threading.Tasks.Task<Stream> OpenReadAsync()
        {
            return System.Threading.Tasks.Task.FromResult<Stream>(File.OpenRead(FullPath));
        }
    }

    public class FileResult : FileBase
    {
        public FileResult(string fullPath) : base(fullPath)
        {
        }
    }

    /// <summary>
    /// Empty here; Xamarin.Essentials gives it a Title.
    /// </summary>
    public class MediaPickerOptions
    {
    }

    /// <summary>Hands back the photo the device state says the user picks or takes.</summary>
    public static class MediaPicker
    {
        public static System.Threading.Tasks.Task<FileResult> PickPhotoAsync(MediaPickerOptions options = null)
        {
            return System.Threading.Tasks.Task.FromResult(Picked());
        }

        public static System.Threading.Tasks.Task<FileResult> CapturePhotoAsync(MediaPickerOptions options = null)
        {
            return System.Threading.Tasks.Task.FromResult(Picked());
        }

        /// <summary>
        /// Both pick and capture return this, so no gallery or camera opens, unlike
        /// Xamarin.Essentials, which shows the platform UI.
        /// </summary>
        private static FileResult Picked()
        {
            return DeviceState.PhotoToPick == null ? null : new FileResult(DeviceState.PhotoToPick);
        }
    }
}
