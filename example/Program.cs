using System;
using System.Globalization;
using System.IO;
using System.Windows.Input;
using Host;
using Identity.Product.UI.Interfaces;
using ObsaDex.DependencyInjection;
using SnagitCommonDotNet.IdentityIntegration;
using SnagitCommonDotNet.Licensing;
using SnagitCommonDotNet.Localization;
using SnagitCommonDotNet.ObsaDexServerEnvironment;
using SnagitCommonDotNet.Outputs;
using SnagitCommonDotNet.Redirect;
using SnagitCommonDotNet.Utilities;
using SnagitCommonDotNet.Utilities.Wrappers;

namespace Example
{
    /// <summary>
    /// Does the host's part: hands the library its services, then uses the identity links, the
    /// maintenance reminder, a plug-in context and a XAML redirect command.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            var folder = Path.Combine(Path.GetTempPath(), "SnagitCommonDotNetExample");
            var cachePath = Path.Combine(folder, "maintenance.xml");
            // The folder has to exist before File.Delete runs, because File.Delete throws when the
            // directory is missing but not when only the file is.
            Directory.CreateDirectory(folder);
            // Deleting the cache file makes every run start with no reminder history, so
            // MaintenanceInfoCache.DeserializeInfo gives null at first.
            File.Delete(cachePath);

            var host = new HostApplication(folder);
            var identity = new HostIdentity();
            var redirect = new HostRedirect(new RedirectUrl(host, host));

            var container = new Container();
            // This is set before any registration because IdentityStartup.Run reads this static
            // property rather than taking a container.
            Dependency.DependencyContainer = container;
            container.Register<IServerEnvironmentManager>(host);
            container.Register<ISupportedLanguageProvider>(host);
            container.Register<IDotNetAppUtils>(host);
            container.Register<IIdentityModel>(identity);
            container.Register<IRedirect>(redirect);
            container.Register<IIdentityInterop>(new IdentityInterop(identity, identity));
            container.Register<IIdentityStartup>(new IdentityStartup());
            container.Register<IMaintenanceInfoCache>(new MaintenanceInfoCache(cachePath));

            // This must follow all registrations, because Run resolves the language, environment,
            // app and model services. IContentProvider is registered only then, which the next
            // line relies on.
            container.Resolve<IIdentityInterop>().Startup();
            var contentProvider = container.Resolve<IContentProvider>();
            Console.WriteLine("sign-in link: " + contentProvider.GetSignInLink().AbsoluteUri);
            Console.WriteLine("redirect link: " + contentProvider.GetRedirectLink().AbsoluteUri);

            var licenseInfo = new SnagitLicenseInfo
            {
                MaintID = "EXAMPLE-1",
                MaintenanceWebViewUrl = "https://www.vendor.example/maintenance",
                MaintExpirationDate = DateTime.Today.AddDays(5).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
            };
            Console.WriteLine("maintenance reminder: " + MaintenanceMessagePermitter.CanShowMessage(licenseInfo));
            Console.WriteLine("maintenance reminder again: " + MaintenanceMessagePermitter.CanShowMessage(licenseInfo));

            var pluginContext = new PluginContext(host, host, new DirectoryWrapper(), redirect, host);
            Console.WriteLine("preferences folder: " + pluginContext.GetPreferencesDirectory("example-output"));

            ((ICommand)new RedirectExtension(Redirects.SnagitHelp).ProvideValue(null)).Execute(null);
        }
    }
}
