/*
 * Builds https links to the redirect page on the web host of the current server tier, with the
 * redirect name and UI language as encoded query values, and can add further query values.
 * Language and tier are read on each call, so a change in the host shows up in the next link.
 */
using SnagitCommonDotNet.Localization;
using SnagitCommonDotNet.ObsaDexServerEnvironment;
using System;
using System.Web;

namespace SnagitCommonDotNet.Redirect
{
    /// <summary>
    /// Builds the URL of the web redirect page, which sends the browser on to the page a redirect
    /// name stands for, in the user's language.
    /// </summary>
    public class RedirectUrl : IRedirectUrl
    {
        private const string DevServerHostName = "www.dev.vendor.example";
        private const string StageServerHostName = "www.stage.vendor.example";
        private const string LiveServerHostName = "www.vendor.example";

        private readonly ISupportedLanguageProvider _supportedLanguageProvider;
        private readonly IServerEnvironmentManager _serverEnvironmentManager;

        public RedirectUrl(ISupportedLanguageProvider supportedLanguageProvider, IServerEnvironmentManager serverEnvironmentManager)
        {
            _supportedLanguageProvider = supportedLanguageProvider;
            _serverEnvironmentManager = serverEnvironmentManager;
        }

        public Uri FromTarget(string target)
        {
            // A null, empty or whitespace-only name gives null rather than a link.
            if (string.IsNullOrWhiteSpace(target))
            {
                return null;
            }

            var query = HttpUtility.ParseQueryString(string.Empty);
            query["target"] = target;
            query["lang"] = _supportedLanguageProvider.GetSupportedLanguage();
            var builder = new UriBuilder
            {
                Scheme = "https",
                Host = ServerHostName(),
                Path = "redirect",
                Query = query.ToString()
            };
            return builder.Uri;
        }

        public Uri AppendParameter(Uri uri, string name, string value)
        {
            var builder = new UriBuilder(uri);
            // ParseQueryString drops the leading "?" that UriBuilder.Query returns. Setting a name
            // that already exists replaces its value instead of adding a second one.
            var query = HttpUtility.ParseQueryString(builder.Query);
            query[name] = value;
            builder.Query = query.ToString();
            return builder.Uri;
        }

        private string ServerHostName()
        {
            switch (_serverEnvironmentManager.GetServerEnvironment())
            {
                case ServerEnvironment.Dev:
                    return DevServerHostName;
                case ServerEnvironment.Stage:
                    return StageServerHostName;
                // Live and any other value fall back to the live host.
                default:
                    return LiveServerHostName;
            }
        }
    }
}
