/*
 * Tests the XAML markup extensions that turn a redirect target into an ICommand, and the
 * RedirectUrl builder behind them. The commands find IRedirect through the static dependency
 * container, so each test sets up its own. HostRedirect records the last URL it launched and
 * whether that launch was a help launch.
 */
using System.Windows.Input;
using Host;
using ObsaDex.DependencyInjection;
using SnagitCommonDotNet.ObsaDexServerEnvironment;
using SnagitCommonDotNet.Redirect;
using SnagitCommonDotNet.Utilities;
using Xunit;

namespace SnagitCommonDotNet.Tests
{
    public class RedirectTests
    {
        [Fact]
        public void XamlCommandsLaunchTheirTargetThroughTheRegisteredRedirect()
        {
            var host = new HostApplication("unused") { Environment = ServerEnvironment.Dev, Language = "pt-br" };
            var redirect = new HostRedirect(new RedirectUrl(host, host));
            Dependency.DependencyContainer = new Container();
            // The command executed below launches through this registered redirect.
            Dependency.DependencyContainer.Register<IRedirect>(redirect);

            ((ICommand)new RedirectExtension(Redirects.SnagitHome).ProvideValue(null)).Execute(null);
            Assert.Equal("https://www.dev.vendor.example/redirect?target=home&lang=pt-br", redirect.LastLaunchedUrl);
            Assert.False(redirect.LastLaunchWasHelp);

            // 99 is not a defined environment, and the expected URL has no environment part in its
            // host name.
            host.Environment = (ServerEnvironment)99;
            ((ICommand)new HelpRedirectExtension { Target = "HELP_PRESET" }.ProvideValue(null)).Execute(null);
            Assert.Equal("https://www.vendor.example/redirect?target=HELP_PRESET&lang=pt-br", redirect.LastLaunchedUrl);
            Assert.True(redirect.LastLaunchWasHelp);
        }

        [Fact]
        public void XamlCommandsDoNothingWithoutARedirect()
        {
            // With an empty container, the test passes as long as neither command throws on
            // Execute.
            Dependency.DependencyContainer = new Container();
            ((ICommand)new RedirectExtension("home").ProvideValue(null)).Execute(null);
            ((ICommand)new HelpRedirectExtension { Target = "home" }.ProvideValue(null)).Execute(null);
        }

        [Fact]
        public void RedirectUrlRules()
        {
            var host = new HostApplication("unused");
            var redirectUrl = new RedirectUrl(host, host);

            Assert.Null(redirectUrl.FromTarget(" "));
            var appended = redirectUrl.AppendParameter(redirectUrl.FromTarget("a b"), "launchurl", "app://x/?y=1&z");
            // The space becomes '+', the launch URL is percent-encoded with lowercase hex, and
            // lang is en for a host with no language set.
            Assert.Equal("https://www.vendor.example/redirect?target=a+b&lang=en&launchurl=app%3a%2f%2fx%2f%3fy%3d1%26z", appended.AbsoluteUri);
        }
    }
}
