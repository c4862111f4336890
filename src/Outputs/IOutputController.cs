/*
 * Host contracts for outputs: screencast preparation, tracking by plug-in id, and an output's icon
 * bitmap.
 */
using System.Windows.Media.Imaging;
using TechSmith.ExtensibilityFramework.Plugins.Output;

namespace SnagitCommonDotNet.Outputs
{
  public interface IOutputController
  {
    bool PrepareScreencast();

    void TrackOutput(string pluginId);
  }

  public interface ITechSmithOutputUtils
  {
    BitmapSource GetIconForOutput(TechSmithOutput output);
  }
}
