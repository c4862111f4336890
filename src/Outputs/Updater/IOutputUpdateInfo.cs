/*
 * Declares an output update-info interface and an update-state enum.
 */
namespace SnagitCommonDotNet.Outputs.Updater
{
  public interface IOutputUpdateInfo
  {
  }

  public enum UpdateState
  {
  }
}
