// Stand-in for the sign-in service and its model: settable state, and windows printed instead of shown.
using Identity.Product.Services.Model;
using SnagitCommonDotNet.IdentityIntegration;
using System;
using System.Threading.Tasks;

namespace Host
{
    public class HostIdentity : IIdentityService, IIdentityModel
    {
        public bool SignedIn { get; set; }
        public bool Offline { get; set; }
        public bool Account { get; set; }
        public string AccessToken { get; set; }
        public UserProfile UserData { get; set; }
        public SignInType ActiveSignInType { get; set; }
        public WindowEnum? LastWindow { get; private set; }

        public Task CompleteAuthenticationAsync(string authorizationCode) => Task.CompletedTask;
        public Task GetSurveysWantedAsync() => Task.CompletedTask;

        public void ShowWindow(WindowEnum window)
        {
            LastWindow = window;
            Console.WriteLine("identity window: " + window);
        }

        /// <summary>
        /// Empty body in this stub: nothing is loaded, and UserData changes only when a test sets
        /// it.
        /// </summary>
        public void LoadUserProfile()
        {
        }

        public bool IsOffline() => Offline;
        public bool IsSignedIn() => SignedIn;
        public bool HasAccount() => Account;
        public string GetAccessToken() => AccessToken;
    }
}
