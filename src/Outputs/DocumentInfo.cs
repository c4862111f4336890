/*
 * Settable description of a document passed to an outputter: file, size, dimensions, media kind,
 * video duration, cleanup flag and thumbnail handle. The three kind flags are separate bools, and
 * nothing here keeps them exclusive.
 */
using System;
using System.Drawing;

namespace SnagitCommonDotNet.Outputs
{
  /// <summary>
  /// The document being shared.
  /// </summary>
  public class DocumentInfo
  {
    public string DocumentName { get; set; }
    public string FilePath { get; set; }
    public long FileSize { get; set; }
    public Size Dimensions { get; set; }
    public bool IsImage { get; set; }
    public bool IsAnimatedGif { get; set; }
    public bool IsVideo { get; set; }
    public double DurationInSeconds { get; set; }
    public bool ShouldCleanupFile { get; set; }
    public IntPtr ThumbnailHandle { get; set; }
  }
}
