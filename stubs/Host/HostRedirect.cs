// Stand-in for the hosting application's redirect service: it prints the redirect URL instead of
// opening a browser.
using SnagitCommonDotNet.Redirect;
using SnagitCommonDotNet.Utilities;
using System;

namespace Host
{
    public class HostRedirect : IRedirect
    {
        private readonly IRedirectUrl _redirectUrl;

        public HostRedirect(IRedirectUrl redirectUrl)
        {
            _redirectUrl = redirectUrl;
        }

        public string ProductName { get; set; } = "Capture";
        public string LastLaunchedUrl { get; private set; }
        public bool LastLaunchWasHelp { get; private set; }

        public bool LaunchRedirect(string redirect) => Launch(redirect, false);
        public bool LaunchHelpRedirect(string redirect) => Launch(redirect, true);

        public string ResolveRedirectToUrl(string redirect) => _redirectUrl.FromTarget(redirect)?.AbsoluteUri;

        public string GetProductName() => ProductName;

        private bool Launch(string redirect, bool help)
        {
            LastLaunchedUrl = ResolveRedirectToUrl(redirect);
            LastLaunchWasHelp = help;
            Console.WriteLine((help ? "help redirect: " : "redirect: ") + LastLaunchedUrl);
            return true;
        }
    }
}
