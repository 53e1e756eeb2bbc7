// Stands in for Xamarin.Essentials.FilePicker, PickOptions, FilePickerFileType and FileResult.
// Real work on the host's side: the host names the file the next pick returns (SetNextFile);
// with none named, the pick answers null, as when the user cancels the picker.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class FilePicker
    {
        private static string nextFile;

        /// <summary>For the host: the file the next PickAsync returns; null makes it cancel.</summary>
        public static void SetNextFile(string path)
        {
            Volatile.Write(ref nextFile, path);
        }

        /// <summary>Returns the file the host named, once; the file types are not checked.</summary>
        public static Task<FileResult> PickAsync(PickOptions options = null)
        {
            string path = Interlocked.Exchange(ref nextFile, null);
            return Task.FromResult(path == null ? null : new FileResult(path));
        }
    }

    public class PickOptions
    {
        public string PickerTitle { get; set; }

        public FilePickerFileType FileTypes { get; set; }
    }

    /// <summary>The file types to offer, per platform.</summary>
    public class FilePickerFileType
    {
        private readonly IDictionary<DevicePlatform, IEnumerable<string>> fileTypes;

        public FilePickerFileType(IDictionary<DevicePlatform, IEnumerable<string>> fileTypes)
        {
            this.fileTypes = fileTypes ?? new Dictionary<DevicePlatform, IEnumerable<string>>();
        }

        /// <summary>The types for the platform the device reports.</summary>
        public IEnumerable<string> Value =>
            fileTypes.TryGetValue(DeviceInfo.Platform, out var types) && types != null ? types : Enumerable.Empty<string>();
    }

    /// <summary>A picked file on this machine's disk.</summary>
    public class FileResult
    {
        public FileResult(string fullPath)
        {
            FullPath = fullPath;
            FileName = Path.GetFileName(fullPath);
        }

        public string FullPath { get; }

        public string FileName { get; }

        public Task<Stream> OpenReadAsync()
        {
            return Task.FromResult<Stream>(File.OpenRead(FullPath));
        }
    }
}
