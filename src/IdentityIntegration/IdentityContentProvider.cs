/*
 * Supplies the text, images and links that the identity sign-in, trial, registration and key-entry
 * screens display, and it picks the login host from the current server environment. The
 * constructor fixes the host and the application type once. GetContent builds every content entry
 * from the loaded user profile the first time it is called and keeps them in a static dictionary
 * for later calls. The link methods build sign-in, sign-out and redirect URIs from that host and
 * the application type, or obtain them from IRedirectUrl targets.
 */
using Identity.Product.Services.Model;
using Identity.Product.UI.Interfaces;
using SnagitCommonDotNet.Redirect;
using SnagitCommonDotNet.ObsaDexServerEnvironment;
using SnagitCommonDotNet.Utilities;
using SnagitCommonDotNetRes;
using System;
using System.Collections.Generic;
using System.Windows.Media.Imaging;
using System.Web;

namespace SnagitCommonDotNet.IdentityIntegration
{
    internal class IdentityContentProvider : IContentProvider
    {
        /// <summary>
        /// Static, so one instance's first GetContent call fills it for every instance, and later
        /// profile changes never alter the entries.
        /// </summary>
        private static Dictionary<ContentType, ContentData> _contentDictionary;

        private const string DevServerHostName = "login.dev.vendor.example";
        private const string StageServerHostName = "login.stage.vendor.example";
        private const string LiveServerHostName = "login.vendor.example";

        private readonly IIdentityModel _dataModel;
        private readonly IRedirectUrl _redirectUrl;
        private readonly string _serverHost;
        private readonly ApplicationType _applicationType;

        public IdentityContentProvider(IIdentityModel dataModel, IRedirectUrl redirectUrl, IDotNetAppUtils application, IServerEnvironmentManager serverEnvironmentManager)
        {
            _dataModel = dataModel;
            _redirectUrl = redirectUrl;
            _applicationType = application.ApplicationType();

            // Any environment outside these three falls back to the Live host, so _serverHost
            // always holds one of the three constants.
            var serverHostLookup = new Dictionary<ServerEnvironment, string>
            {
                { ServerEnvironment.Dev, DevServerHostName },
                { ServerEnvironment.Stage, StageServerHostName },
                { ServerEnvironment.Live, LiveServerHostName }
            };
            ServerEnvironment serverEnvironment = serverEnvironmentManager.GetServerEnvironment();

            _serverHost = serverHostLookup[serverHostLookup.ContainsKey(serverEnvironment) ? serverEnvironment : ServerEnvironment.Live];
        }

        public IContent GetContent(ContentType contentType)
        {
            // When no profile is loaded yet, a default UserProfile is used. With it, License is
            // null, so the multi-user test is false.
            UserProfile userProfile = _dataModel.UserData ?? new UserProfile();
            
            // The content dictionary is static but we need to wait until after the model is loaded to populate it
            // because we need data from the userProfile in order to determine what to populate it with. So we only pull it
            // once, the first time we call GetContent
            if (_contentDictionary == null)
            {
                _contentDictionary = new Dictionary<ContentType, ContentData>
                {
                    { ContentType.Welcome, WelcomeContentData() },
                    { ContentType.ContinueTrial, ContinueTrialContentData(userProfile.TrialLength - userProfile.TrialDaysLeft) },
                    { ContentType.EnterKey, EnterKeyContentData() },
                    { ContentType.Registration, RegistrationContentData(userProfile.License?.KeyType == License.KeyTypeEnum.MultiUser, userProfile.IsSignedIn) },
                    { ContentType.TrialEnded, ExpiredContentData(userProfile.TrialIsExtended) },
                    { ContentType.ProductOutOfDate, TrialEndedContentData() }
                };
            }

            // Returns null for any content type that has no entry, so callers must handle a
            // missing entry.
            return _contentDictionary.ContainsKey(contentType) ? _contentDictionary[contentType] : null;
        }

        public Uri GetHelpLink(AssistanceType linkType)
        {
            // Unlisted assistance types all get the fixed site root instead of a redirect target.
            switch (linkType)
            {
                case AssistanceType.EntitlementKeyProblem:
                    return _redirectUrl.FromTarget(Redirects.SnagitKeyHelp);
                case AssistanceType.UninstallingAssistance:
                    return _redirectUrl.FromTarget(Redirects.SnagitUninstallHelp);
                default:
                    return new Uri("https://www.vendor.example/");
            }
        }
        

        public Uri GetSignInLink()
        {
            var signInLinkBuilder = new UriBuilder
            {
                Scheme = "https",
                Host = string.IsNullOrWhiteSpace(_serverHost) ? LiveServerHostName : _serverHost,
                Path = "authorize",
            };

            // Add the query parameters onto the url
            var query = HttpUtility.ParseQueryString(signInLinkBuilder.Query);
            // ParseQueryString on the builder's empty query starts an empty collection. ToString
            // then URL-encodes the values, so the audience URL is escaped in the final query. Only
            // these three parameters are added here.
            query["response_type"] = "code";
            query["code_challenge_method"] = "S256";
            query["audience"] = "https://api.vendor.example";
            signInLinkBuilder.Query = query.ToString();

            return signInLinkBuilder.Uri;
        }

        public Uri GetSignOutLink()
        {
            var builder = new UriBuilder
            {
                Scheme = "https",
                Host = string.IsNullOrWhiteSpace(_serverHost) ? LiveServerHostName : _serverHost,
                Path = "v2/logout",
            };
            return builder.Uri;
        }

        public Uri GetRedirectLink()
        {
            // Any application type other than Capture gets the editor identifier.
            var execName = _applicationType == ApplicationType.Capture ? "com.obsadex.snagitcapture" : "com.obsadex.snagiteditor";
            var deeplink = $"{execName}22://authenticate/";
            var redirectUrl = _redirectUrl.FromTarget(Redirects.IdentitySignInComplete);
            // The deep link into the app travels as the launchurl parameter of the
            // sign-in-complete redirect.
            return _redirectUrl.AppendParameter(redirectUrl, "launchurl", deeplink);
        }

        public Uri GetSignOutRedirectLink()
        {
            var execName = _applicationType == ApplicationType.Capture ? "com.obsadex.snagitcapture" : "com.obsadex.snagiteditor";
            var builder = new UriBuilder
            {
                Scheme = $"{execName}22",
                Host = "logout"
            };
            return builder.Uri;
        }

        public Uri GetUpgradeCenterLink()
        {
            return _redirectUrl.FromTarget(Redirects.SnagitPurchaseUpgrade);
        }

        public Uri GetPreviousVersionDownloadLink()
        {
            return _redirectUrl.FromTarget(Redirects.SnagitOldVersion);
        }

        /// <summary>
        /// Turns a resource format string into body text with a redirect URL filled in. A blank
        /// format gives an empty string. A blank redirect name returns the format unchanged, with
        /// its placeholder still in it.
        /// </summary>
        private string GetBodyText(string format, string redirectName)
        {
            if (string.IsNullOrWhiteSpace(format))
            {
                return string.Empty;
            }
            if (string.IsNullOrWhiteSpace(redirectName))
            {
                return format;
            }

            // The resource strings use the format %1!s!, so change "%1!s!" to "{0}"
            string formatString = format.Replace("%1!s!", "{0}");
            // If the redirect target yields no URI, an empty string is substituted, so the
            // placeholder simply disappears.
            string url = _redirectUrl.FromTarget(redirectName)?.AbsoluteUri ?? string.Empty;
            // Any other braces in the resource string must be escaped, or string.Format throws
            // FormatException.
            return string.Format(formatString, url);
        }

        private ContentData WelcomeContentData()
        {
            return new ContentData
            {
                BodyText = GetBodyText(Resources.IdentityContent_Body_Welcome, Redirects.SnagitHome),
                Headline = Resources.IdentityContent_Headline_Welcome ?? string.Empty,
                Image = new BitmapImage(new Uri("pack://application:,,,/SnagitCommonDotNetRes;component/Images/IdentityWelcome.png")),
                ImageAboveHeadline = true
            };
        }

        /// <summary>
        /// Rotates among five headline, image and link sets by trial day. For example, trialDay 3
        /// gives 3 % 5 + 1 = 4, and trialDay 7 gives 3. Day 0, or any multiple of 5, maps to 1 and
        /// falls to the default case.
        /// </summary>
        private ContentData ContinueTrialContentData(int trialDay)
        {
            // A negative trialDay, where days left exceed the trial length, gives a result of 0 or
            // less, which also lands in the default case.
            int adjTrialDay = (trialDay % 5) + 1;
            ContentData content;

            switch (adjTrialDay)
            {
                // Every case shares the same body format. Only the linked redirect, the headline
                // and the image change.
                case 2:
                    content = new ContentData
                    {
                        BodyText = GetBodyText(Resources.IdentityContent_Body_ContinueTrial1, Redirects.SnagitVideoTour),
                        Headline = Resources.IdentityContent_Headline_ContinueTrial2 ?? string.Empty,
                        Image = new BitmapImage(new Uri("pack://application:,,,/SnagitCommonDotNetRes;component/Images/IdentityContinueTrial2.png")),
                        ImageAboveHeadline = false
                    };
                    break;

                case 3:
                    content = new ContentData
                    {
                        BodyText = GetBodyText(Resources.IdentityContent_Body_ContinueTrial1, Redirects.SnagitAnnotateHelp),
                        Headline = Resources.IdentityContent_Headline_ContinueTrial3 ?? string.Empty,
                        Image = new BitmapImage(new Uri("pack://application:,,,/SnagitCommonDotNetRes;component/Images/IdentityContinueTrial3.png")),
                        ImageAboveHeadline = false
                    };
                    break;

                case 4:
                    content = new ContentData
                    {
                        BodyText = GetBodyText(Resources.IdentityContent_Body_ContinueTrial1, Redirects.SnagitFuseHelp),
                        Headline = Resources.IdentityContent_Headline_ContinueTrial4 ?? string.Empty,
                        Image = new BitmapImage(new Uri("pack://application:,,,/SnagitCommonDotNetRes;component/Images/IdentityContinueTrial4.png")),
                        ImageAboveHeadline = false
                    };
                    break;

                case 5:
                    content = new ContentData
                    {
                        BodyText = GetBodyText(Resources.IdentityContent_Body_ContinueTrial1, Redirects.SnagitVideoGoogleDrive),
                        Headline = Resources.IdentityContent_Headline_ContinueTrial5 ?? string.Empty,
                        Image = new BitmapImage(new Uri("pack://application:,,,/SnagitCommonDotNetRes;component/Images/IdentityContinueTrial5.png")),
                        ImageAboveHeadline = false
                    };
                    break;

                default:
                    content = new ContentData
                    {
                        BodyText = GetBodyText(Resources.IdentityContent_Body_ContinueTrial1, Redirects.SnagitVideoHelp),
                        Headline = Resources.IdentityContent_Headline_ContinueTrial1 ?? string.Empty,
                        Image = new BitmapImage(new Uri("pack://application:,,,/SnagitCommonDotNetRes;component/Images/IdentityContinueTrial1.png")),
                        ImageAboveHeadline = false
                    };
                    break;
            }

            return content;
        }

        private ContentData EnterKeyContentData()
        {
            return new ContentData
            {
                BodyText = GetBodyText(Resources.IdentityContent_Body_EnterKey, Redirects.SnagitKeyHelp),
                Headline = Resources.IdentityContent_Headline_EnterKey ?? string.Empty,
                Image = new BitmapImage(new Uri("pack://application:,,,/SnagitCommonDotNetRes;component/Images/IdentityEnterKey.png")),
                ImageAboveHeadline = false
            };
        }

        /// <summary>
        /// A multi-user key takes precedence over sign-in state, so signedIn is ignored when
        /// multiUserKey is true.
        /// </summary>
        private ContentData RegistrationContentData(bool multiUserKey, bool signedIn)
        {
            if (multiUserKey)
            {
                return new ContentData
                {
                    BodyText = GetBodyText(Resources.IdentityContent_Body_RegistrationMulti, Redirects.SnagitHelp),
                    Headline = Resources.IdentityContent_Headline_RegistrationMulti ?? string.Empty,
                    Image = new BitmapImage(new Uri("pack://application:,,,/SnagitCommonDotNetRes;component/Images/IdentityRegistrationMulti.png")),
                    ImageAboveHeadline = false
                };
            }

            return signedIn ? new ContentData
            {
                BodyText = GetBodyText(Resources.IdentityContent_Body_RegistrationAuto, Redirects.IdentityAbout),
                Headline = Resources.IdentityContent_Headline_RegistrationAuto ?? string.Empty,
                Image = new BitmapImage(new Uri("pack://application:,,,/SnagitCommonDotNetRes;component/Images/IdentityRegistrationAuto.png")),
                ImageAboveHeadline = false
            } : new ContentData
            {
                BodyText = GetBodyText(Resources.IdentityContent_Body_Registration, Redirects.IdentityAbout),
                Headline = Resources.IdentityContent_Headline_Registration ?? string.Empty,
                Image = new BitmapImage(new Uri("pack://application:,,,/SnagitCommonDotNetRes;component/Images/IdentityRegistration.png")),
                ImageAboveHeadline = false
            };
        }

        /// <summary>
        /// Body text is taken straight from the resources without GetBodyText, so no redirect URL
        /// is substituted here.
        /// </summary>
        private static ContentData ExpiredContentData(bool extendedTrial)
        {
            return extendedTrial ? new ContentData
            {
                BodyText = Resources.IdentityContent_Body_Expired2 ?? string.Empty,
                Headline = Resources.IdentityContent_Headline_Expired2 ?? string.Empty,
                Image = new BitmapImage(new Uri("pack://application:,,,/SnagitCommonDotNetRes;component/Images/IdentityExpired2.png")),
                ImageAboveHeadline = false
            } : new ContentData
            {
                BodyText = Resources.IdentityContent_Body_Expired1 ?? string.Empty,
                Headline = Resources.IdentityContent_Headline_Expired1 ?? string.Empty,
                Image = new BitmapImage(new Uri("pack://application:,,,/SnagitCommonDotNetRes;component/Images/IdentityExpired1.png")),
                ImageAboveHeadline = false
            };
        }

        private ContentData TrialEndedContentData()
        {
            return new ContentData
            {
                BodyText = GetBodyText(Resources.IdentityContent_Body_TrialOver, Redirects.SnagitTrialEndHelp),
                Headline = Resources.IdentityContent_Headline_TrialOver ?? string.Empty,
                Image = new BitmapImage(new Uri("pack://application:,,,/SnagitCommonDotNetRes;component/Images/IdentityTrialOver.png")),
                ImageAboveHeadline = true
            };
        }

    }
}
