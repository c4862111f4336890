/*
 * Builds the identity content provider from host services already in the static container and
 * registers it there. The provider gets its own RedirectUrl over the same language and environment
 * services.
 */
using Identity.Product.UI.Interfaces;
using ObsaDex.DependencyInjection;
using SnagitCommonDotNet.Localization;
using SnagitCommonDotNet.ObsaDexServerEnvironment;
using SnagitCommonDotNet.Redirect;
using SnagitCommonDotNet.Utilities;

namespace SnagitCommonDotNet.IdentityIntegration
{
    /// <summary>
    /// Registers the content provider, where the identity windows take their content and links.
    /// </summary>
    public class IdentityStartup : IIdentityStartup
    {
        public void Run()
        {
            // Every Resolve below needs its service registered beforehand, and the static
            // container must already be set.
            var container = Dependency.DependencyContainer;
            var serverEnvironmentManager = container.Resolve<IServerEnvironmentManager>();
            var redirectUrl = new RedirectUrl(container.Resolve<ISupportedLanguageProvider>(), serverEnvironmentManager);
            container.Register<IContentProvider>(new IdentityContentProvider(
                container.Resolve<IIdentityModel>(), redirectUrl, container.Resolve<IDotNetAppUtils>(), serverEnvironmentManager));
        }
    }
}
