// Stand-in for the hosting native application: the plain services it hands the library.
using SnagitCommonDotNet.Localization;
using SnagitCommonDotNet.ObsaDexServerEnvironment;
using SnagitCommonDotNet.Utilities;
using SnagitCommonDotNet.Utilities.Wrappers;
using System;

namespace Host
{
    public class HostApplication : IServerEnvironmentManager, ISupportedLanguageProvider, IDotNetAppUtils, ISnagitPaths, IParentWindowWrapper
    {
        public HostApplication(string appDataRoamingSnagitDirectory)
        {
            AppDataRoamingSnagitDirectory = appDataRoamingSnagitDirectory;
        }

        public ServerEnvironment Environment { get; set; } = ServerEnvironment.Live;
        public string Language { get; set; } = "en";
        public ApplicationType Application { get; set; }
        public string AppDataRoamingSnagitDirectory { get; }
        public IntPtr Handle { get; set; }

        public ServerEnvironment GetServerEnvironment() => Environment;
        public string GetSupportedLanguage() => Language;
        public ApplicationType ApplicationType() => Application;
    }
}
