/*
 * Takes finished log messages at two levels, verbose and info.
 */
namespace SnagitCommonDotNet.Logging
{
    public interface ICommonMessageLogger
    {
        void LogVerbose(string message);
        void LogInfo(string message);
    }
}
