/*
 * Reports the server tier; RedirectUrl picks its web host from it.
 */
namespace SnagitCommonDotNet.ObsaDexServerEnvironment
{
    public enum ServerEnvironment
    {
        Dev,
        Stage,
        Live
    }

    public interface IServerEnvironmentManager
    {
        ServerEnvironment GetServerEnvironment();
    }
}
