/*
 * Checks that PluginContext, with one HostApplication filling three of its roles, creates
 * preference folders under the host's root. It also checks that the context passes through the
 * environment, product name and window handle. The root is a fresh temp folder that is removed
 * afterwards.
 */
using System;
using System.IO;
using Host;
using SnagitCommonDotNet.ObsaDexServerEnvironment;
using SnagitCommonDotNet.Outputs;
using SnagitCommonDotNet.Redirect;
using SnagitCommonDotNet.Utilities.Wrappers;
using Xunit;

namespace SnagitCommonDotNet.Tests
{
    public class PluginContextTests
    {
        [Fact]
        public void GivesCreatedPreferenceFoldersAndTheHostsNames()
        {
            var root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            var host = new HostApplication(root) { Environment = ServerEnvironment.Stage, Handle = new IntPtr(42) };
            var redirect = new HostRedirect(new RedirectUrl(host, host)) { ProductName = "Capture Test" };
            // The host fills three constructor slots, while the product name comes from the
            // redirect's ProductName.
            var context = new PluginContext(host, host, new DirectoryWrapper(), redirect, host);
            try
            {
                var pluginDir = context.GetPreferencesDirectory("plugin");
                Assert.Equal(Path.Combine(root, "Preferences", "Output", "plugin"), pluginDir);
                Assert.True(Directory.Exists(pluginDir));

                var moduleDir = context.GetPreferencesDirectory("plugin", "module");
                Assert.Equal(Path.Combine(pluginDir, "module"), moduleDir);
                Assert.True(Directory.Exists(moduleDir));

                // ServerEnvironment.Stage is reported as the lowercase string "stage".
                Assert.Equal("stage", context.GetServerEnvironment());
                Assert.Equal("Capture Test", context.GetProductName());
                Assert.Equal(new IntPtr(42), context.GetParentWindowHwnd());
            }
            finally
            {
                // The recursive delete also removes the plugin and module folders the context
                // created.
                Directory.Delete(root, true);
            }
        }
    }
}
