// Stand-in for the outside output plug-in framework: the types the library's outputs use.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;

namespace TechSmith.ExtensibilityFramework.Plugins
{
    public interface IPluginContext
    {
        IntPtr GetParentWindowHwnd();
        string GetPreferencesDirectory(string id);
        string GetPreferencesDirectory(string pluginId, string moduleId);
        string GetProductName();
        string GetServerEnvironment();
    }
}

namespace TechSmith.ExtensibilityFramework.Plugins.Output
{
    public interface IOutputProgressReporter
    {
        void ReportOutputProgress(int progress, int fileIdx);
    }

    public interface IOutputMenuItem
    {
    }

    public enum OutputThreadingMode
    {
        WorkerThreadOptional,
        WorkerThreadRequired,
        Asynchronous
    }

    public enum OutputResult
    {
        Success,
        Failure
    }

    public struct OutputResultInfo
    {
        public OutputResult Result { get; set; }
        public object ClipboardData { get; set; }
        public string OutputLocation { get; set; }
        public string Message { get; set; }
        public Action OpenOutputDestinationAction { get; set; }
    }

    public enum FileFormat
    {
        Unknown,
        Png,
        Jpg,
        Gif,
        Bmp,
        Tif,
        Mp4
    }

    public abstract class FileMetadata
    {
        protected FileMetadata(string filePath, long fileSize, Size dimensions)
        {
            FilePath = filePath;
            FileSize = fileSize;
            Dimensions = dimensions;
        }

        public string FilePath { get; }
        public long FileSize { get; }
        public Size Dimensions { get; }
    }

    public class ImageMetadata : FileMetadata
    {
        public ImageMetadata(string filePath, long fileSize, Size dimensions, FileFormat format) : base(filePath, fileSize, dimensions)
        {
            Format = format;
        }

        public FileFormat Format { get; }
    }

    public class AnimatedGifMetadata : FileMetadata
    {
        public AnimatedGifMetadata(string filePath, long fileSize, Size dimensions) : base(filePath, fileSize, dimensions)
        {
        }
    }

    public class VideoMetadata : FileMetadata
    {
        public VideoMetadata(string filePath, TimeSpan duration, long fileSize, Size dimensions, FileFormat format) : base(filePath, fileSize, dimensions)
        {
            Duration = duration;
            Format = format;
        }

        public TimeSpan Duration { get; }
        public FileFormat Format { get; }
    }

    public abstract class TechSmithOutput
    {
        public abstract string Id { get; }
        public abstract string PluginId { get; }
        public abstract string Name { get; }
        public abstract string Description { get; }
        public abstract Version Version { get; }
        public abstract bool CanShowOptions { get; }
        public abstract bool HasMenu { get; }
        public abstract bool SupportsImages { get; }
        public abstract bool SupportsAnimatedGifs { get; }
        public abstract bool SupportsVideos { get; }
        public abstract bool CanReportProgress { get; }
        public abstract bool CanCancel { get; }
        public abstract OutputThreadingMode ThreadingMode { get; }

        public abstract IEnumerable<IOutputMenuItem> GetMenu();

        public abstract Task<bool> TryPrepareOutputAsync(string documentName);

        public abstract IEnumerable<OutputResultInfo> TryOutput(List<FileMetadata> files, IOutputProgressReporter progress, CancellationToken cancellationToken);

        public abstract Task<IEnumerable<OutputResultInfo>> TryOutputAsync(List<FileMetadata> files, IOutputProgressReporter progress, CancellationToken cancellationToken);
    }
}
