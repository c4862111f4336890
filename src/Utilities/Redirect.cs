namespace SnagitCommonDotNet.Utilities
{
    /// <summary>
    /// The first member is pinned to 0 and the next takes 1, so inserting a member before
    /// processSnagItEditor changes its value.
    /// </summary>
    public enum IPCNotifyProcess
    {
        processSnagItCapture = 0,
        processSnagItEditor,
    }

    public interface IRedirect
    {
        /// <summary>
        /// Both launch methods return bool, but the markup extensions ignore the result.
        /// </summary>
        bool LaunchRedirect(string redirect);
        bool LaunchHelpRedirect(string redirect);

        /// <summary>
        /// Retrieves the URL of a help topic by redirect name.
        /// </summary>
        /// <param name="redirect">A redirect name.</param>
        /// <returns>The matching URL.</returns>
        string ResolveRedirectToUrl(string redirect);

        /// <summary>
        /// The product name as defined by the redirect service.
        /// </summary>
        string GetProductName();
    }
}
