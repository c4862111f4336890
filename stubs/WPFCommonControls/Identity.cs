// Stand-in for the outside identity (sign-in) library: the profile model and the identity window content types.
using System;
using System.Windows.Media;

namespace Identity.Product.Services.Model
{
    public class UserProfile
    {
        public int TrialLength { get; set; }
        public int TrialDaysLeft { get; set; }
        public License License { get; set; }
        public bool IsSignedIn { get; set; }
        public bool TrialIsExtended { get; set; }
        public User User { get; set; }
    }

    public class License
    {
        public enum KeyTypeEnum
        {
            MultiUser
        }

        public KeyTypeEnum KeyType { get; set; }
    }

    public class User
    {
        public string DisplayName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string EmailAddress { get; set; }
        public string ProfilePictureUrl { get; set; }
    }
}

namespace Identity.Product.UI.Interfaces
{
    public enum ContentType
    {
        Welcome,
        ContinueTrial,
        EnterKey,
        Registration,
        TrialEnded,
        ProductOutOfDate
    }

    public enum AssistanceType
    {
        EntitlementKeyProblem,
        UninstallingAssistance
    }

    public interface IContent
    {
    }

    public class ContentData : IContent
    {
        public string BodyText { get; set; }
        public string Headline { get; set; }
        public ImageSource Image { get; set; }
        public bool ImageAboveHeadline { get; set; }
    }

    public interface IContentProvider
    {
        IContent GetContent(ContentType contentType);
        Uri GetHelpLink(AssistanceType linkType);
        Uri GetSignInLink();
        Uri GetSignOutLink();
        Uri GetRedirectLink();
        Uri GetSignOutRedirectLink();
        Uri GetUpgradeCenterLink();
        Uri GetPreviousVersionDownloadLink();
    }
}
