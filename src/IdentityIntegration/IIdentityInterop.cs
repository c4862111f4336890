/*
 * Identity bridge for the host: startup, finishing sign-in with an authorization code, window
 * requests and read-only account state. In the tests, Startup gives a content provider only when
 * an IIdentityStartup is registered, and each Show call reaches the matching service window.
 */
namespace SnagitCommonDotNet.IdentityIntegration
{
    /// <summary>
    /// The identity bridge the host calls.
    /// </summary>
    public interface IIdentityInterop
    {
        void Startup();
        void CompleteAuthentication(string authorizationCode);
        void GetSurveyAsync();
        void RetrySignIn();
        void RefreshUserProfile();
        void ShowRegistrationWindow();
        void ShowTrialReminderWindow();
        void ShowKeyEntryWindow();
        bool IsOffline { get; }
        bool IsSignedIn { get; }
        bool SignInActive { get; }
        bool HasAccount { get; }
        string GetAccessToken { get; }
        string GetUserDisplayName { get; }
        string GetUserFullName { get; }
        string GetUserEmail { get; }
        string GetUserProfilePictureUrl { get; }
    }
}
