using System;

namespace SnagitCommonDotNet.Redirect
{
    public interface IRedirectUrl
    {
        /// <summary>
        /// The web redirect page for a redirect name, or null for a blank name.
        /// </summary>
        Uri FromTarget(string target);

        /// <summary>
        /// The URI with one more query parameter.
        /// </summary>
        Uri AppendParameter(Uri uri, string name, string value);
    }
}
