using System.Threading.Tasks;
using TechSmith.ExtensibilityFramework.Plugins.Output;

namespace SnagitCommonDotNet.Outputs
{
  /// <summary>
  /// Runs a share through an output; outputs report their progress back to it.
  /// </summary>
  public interface IOutputter : IOutputProgressReporter
  {
    Task OutputAsync(TechSmithOutput output, DocumentInfo docInfo);

    void ForceCleanupAfterOutput();

    void CancelOutput();
  }
}
