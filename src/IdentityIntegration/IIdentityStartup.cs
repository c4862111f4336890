/*
 * One startup step; IdentityStartup's Run registers the identity content provider.
 */
namespace SnagitCommonDotNet.IdentityIntegration
{
    public interface IIdentityStartup
    {
        void Run();
    }
}
