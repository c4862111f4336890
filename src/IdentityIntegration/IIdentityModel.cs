using Identity.Product.Services.Model;

namespace SnagitCommonDotNet.IdentityIntegration
{
    public enum SignInType
    {
        None,
        Welcome
    }

    /// <summary>
    /// The sign-in state: the loaded user profile and the sign-in flow in progress.
    /// </summary>
    public interface IIdentityModel
    {
        UserProfile UserData { get; }
        SignInType ActiveSignInType { get; }
    }
}
