/*
 * Gives the roaming app-data folder; the stub host returns its constructor argument.
 */
namespace SnagitCommonDotNet.Utilities
{
    public interface ISnagitPaths
    {
        string AppDataRoamingSnagitDirectory { get; }
    }
}
