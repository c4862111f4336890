/*
 * Tests the identity bridge against the stub host. Each test gets a fresh static container and an
 * interop wired to one HostIdentity, which serves as both service and model. The tests check that
 * startup registers the content provider only once an IIdentityStartup is present, that window
 * calls reach the service, and that links follow the Stage environment and Editor executable.
 */
using Host;
using Identity.Product.UI.Interfaces;
using ObsaDex.DependencyInjection;
using SnagitCommonDotNet.IdentityIntegration;
using SnagitCommonDotNet.Localization;
using SnagitCommonDotNet.ObsaDexServerEnvironment;
using SnagitCommonDotNet.Utilities;
using Xunit;

namespace SnagitCommonDotNet.Tests
{
    public class IdentityTests
    {
        private readonly HostIdentity _identity = new HostIdentity();
        /// <summary>
        /// Stage and Editor are chosen so that the link assertions below show the stage hosts and
        /// the editor's launch scheme.
        /// </summary>
        private readonly HostApplication _host = new HostApplication("unused") { Environment = ServerEnvironment.Stage, Application = ApplicationType.Editor };
        private readonly IdentityInterop _interop;

        public IdentityTests()
        {
            // xUnit builds a new instance per test, so this resets the static container before any
            // registration. Without it, registrations from another test would persist.
            Dependency.DependencyContainer = new Container();
            _interop = new IdentityInterop(_identity, _identity);
        }

        private IContentProvider StartWithHostServices()
        {
            var container = Dependency.DependencyContainer;
            container.Register<IIdentityModel>(_identity);
            container.Register<IServerEnvironmentManager>(_host);
            container.Register<ISupportedLanguageProvider>(_host);
            container.Register<IDotNetAppUtils>(_host);
            container.Register<IIdentityStartup>(new IdentityStartup());
            _interop.Startup();
            return container.Resolve<IContentProvider>();
        }

        [Fact]
        public void StartupRegistersTheContentProviderOnlyWhenAStartupIsRegistered()
        {
            // No IIdentityStartup is registered yet, so no provider appears.
            _interop.Startup();
            Assert.Null(Dependency.DependencyContainer.Resolve<IContentProvider>());

            Assert.NotNull(StartWithHostServices());
        }

        [Fact]
        public void WindowCallsReachTheService()
        {
            // With the default None sign-in type, RetrySignIn shows nothing; after Welcome is set,
            // it shows the trial welcome window.
            _interop.RetrySignIn();
            Assert.Null(_identity.LastWindow);
            _identity.ActiveSignInType = SignInType.Welcome;
            _interop.RetrySignIn();
            Assert.Equal(WindowEnum.TrialWelcome, _identity.LastWindow);

            _interop.ShowRegistrationWindow();
            Assert.Equal(WindowEnum.Registration, _identity.LastWindow);
            _interop.ShowTrialReminderWindow();
            Assert.Equal(WindowEnum.TrialReminder, _identity.LastWindow);
            _interop.ShowKeyEntryWindow();
            Assert.Equal(WindowEnum.SoftwareKey, _identity.LastWindow);
        }

        [Fact]
        public void ContentProviderGivesTheLinksOfTheEnvironmentAndExecutable()
        {
            var provider = StartWithHostServices();

            var signIn = provider.GetSignInLink();
            Assert.Equal("login.stage.vendor.example", signIn.Host);
            Assert.Equal("/authorize", signIn.AbsolutePath);
            Assert.Contains("audience=https%3a%2f%2fapi.vendor.example", signIn.Query);

            // The redirect link is the signincomplete redirect with a launchurl parameter
            // appended, its value percent-encoded with lowercase hex.
            Assert.Equal("https://www.stage.vendor.example/redirect?target=signincomplete&lang=en&launchurl=com.obsadex.snagiteditor22%3a%2f%2fauthenticate%2f", provider.GetRedirectLink().AbsoluteUri);
            Assert.Equal("com.obsadex.snagiteditor22", provider.GetSignOutRedirectLink().Scheme);
            Assert.Equal("https://www.stage.vendor.example/redirect?target=keyhelp&lang=en", provider.GetHelpLink(AssistanceType.EntitlementKeyProblem).AbsoluteUri);
        }
    }
}
