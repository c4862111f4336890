using System.Threading.Tasks;

namespace SnagitCommonDotNet.IdentityIntegration
{
    public enum WindowEnum
    {
        TrialWelcome,
        Registration,
        TrialReminder,
        SoftwareKey
    }

    /// <summary>
    /// The sign-in service that shows the identity windows and talks to the account server.
    /// </summary>
    public interface IIdentityService
    {
        Task CompleteAuthenticationAsync(string authorizationCode);
        Task GetSurveysWantedAsync();
        void ShowWindow(WindowEnum window);
        void LoadUserProfile();
        bool IsOffline();
        bool IsSignedIn();
        bool HasAccount();
        string GetAccessToken();
    }
}
