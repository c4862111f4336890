/*
 * Exposes the identity service and model through one interop object, so that callers can run
 * startup, finish authentication, show identity windows and read the account state and profile
 * fields. Each member forwards straight to the service or reads the model, and profile getters
 * fall back to empty strings when data is absent.
 */
using ObsaDex.DependencyInjection;

namespace SnagitCommonDotNet.IdentityIntegration
{
    public class IdentityInterop : IIdentityInterop
    {
        private readonly IIdentityService _identityService;
        private readonly IIdentityModel _model;

        public IdentityInterop(IIdentityService identityService, IIdentityModel model)
        {
            _identityService = identityService;
            _model = model;
        }

        public void Startup()
        {
            // If the container is absent or resolves nothing, startup silently does nothing.
            var startup = Dependency.DependencyContainer?.Resolve<IIdentityStartup>();
            if (startup == null)
            {
                return;
            }
            startup.Run();
        }

        public void CompleteAuthentication(string authorizationCode)
        {
            _identityService.CompleteAuthenticationAsync(authorizationCode);
        }

        public void GetSurveyAsync()
        {
            _identityService.GetSurveysWantedAsync();
        }

        /// <summary>
        /// Acts only while the welcome sign-in flow is active; in any other state the call has no
        /// effect.
        /// </summary>
        public void RetrySignIn()
        {
            // Instead of retrying the sign-in, re-show the welcome window
            if (_model.ActiveSignInType == SignInType.Welcome)
            {
                _identityService.ShowWindow(WindowEnum.TrialWelcome);
            }
        }

        public void RefreshUserProfile()
        {
            _identityService.LoadUserProfile();
        }

        public void ShowRegistrationWindow()
        {
            _identityService.ShowWindow(WindowEnum.Registration);
        }

        public void ShowTrialReminderWindow()
        {
            _identityService.ShowWindow(WindowEnum.TrialReminder);
        }

        public void ShowKeyEntryWindow()
        {
            _identityService.ShowWindow(WindowEnum.SoftwareKey);
        }

        public bool IsOffline => _identityService.IsOffline();
        public bool IsSignedIn => _identityService.IsSignedIn();
        public bool SignInActive => _model.ActiveSignInType != SignInType.None;
        public bool HasAccount => _identityService.HasAccount();
        public string GetAccessToken => _identityService.GetAccessToken();
        public string GetUserDisplayName => _model.UserData?.User?.DisplayName ?? string.Empty;
        /// <summary>
        /// Missing names still leave the separating space. For example, FirstName "Ann" with no
        /// LastName gives "Ann ", and no user data at all gives " ".
        /// </summary>
        public string GetUserFullName=> $"{_model.UserData?.User?.FirstName ?? string.Empty} {_model.UserData?.User?.LastName ?? string.Empty}";
        public string GetUserEmail => _model.UserData?.User?.EmailAddress ?? string.Empty;
        public string GetUserProfilePictureUrl => _model.UserData?.User?.ProfilePictureUrl ?? string.Empty;
    }
}
