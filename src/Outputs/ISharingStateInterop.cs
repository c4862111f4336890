/*
 * Marker interface for sharing state; it declares no members.
 */
namespace SnagitCommonDotNet.Outputs
{
  public interface ISharingStateInterop
  {
  }
}
