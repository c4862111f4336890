using TechSmith.ExtensibilityFramework.Plugins.Output;

namespace SnagitCommonDotNet.Outputs.Utilities
{
  public static class FileFormatUtils
  {
    /// <summary>
    /// Maps an extension with its leading dot, in any case, to its format; Unknown for any other.
    /// </summary>
    public static FileFormat GetFileFormatFromExtension(string extension)
    {
      switch (extension?.ToLowerInvariant())
      {
        case ".png":
          return FileFormat.Png;
        case ".jpg":
        case ".jpeg":
          return FileFormat.Jpg;
        case ".gif":
          return FileFormat.Gif;
        case ".bmp":
          return FileFormat.Bmp;
        case ".tif":
        case ".tiff":
          return FileFormat.Tif;
        case ".mp4":
          return FileFormat.Mp4;
        default:
          return FileFormat.Unknown;
      }
    }
  }
}
