/*
 * Supplies output plugins with host details: the parent window handle, per-plugin preference
 * folders, the product name and the server environment, each delegated to an injected helper.
 */
using SnagitCommonDotNet.Redirect;
using SnagitCommonDotNet.ObsaDexServerEnvironment;
using SnagitCommonDotNet.Utilities;
using SnagitCommonDotNet.Utilities.Wrappers;
using System;
using System.IO;
using TechSmith.ExtensibilityFramework.Plugins;

namespace SnagitCommonDotNet.Outputs
{
  /// <summary>
  /// App context for the DvrExtensibilityFramework.
  /// </summary>
  public class PluginContext : IPluginContext
  {
    private readonly IParentWindowWrapper _parentWindowWrapper;
    private readonly string _outputPrefsDir;
    private readonly IDirectory _directory;
    private readonly IRedirect _redirect;
    private readonly IServerEnvironmentManager _environmentManager;

    public PluginContext(
      IParentWindowWrapper parentWindowWrapper, 
      ISnagitPaths snagitPaths,
      IDirectory directory,
      IRedirect redirect,
      IServerEnvironmentManager environmentManager)
    {
      _parentWindowWrapper = parentWindowWrapper;
      // Fixed base for every plugin preference folder: the roaming Snagit directory, then
      // Preferences, then Output.
      var preferencesDirectory = Path.Combine(snagitPaths.AppDataRoamingSnagitDirectory, "Preferences");
      _outputPrefsDir = Path.Combine(preferencesDirectory, "Output");  
      _directory = directory;
      _redirect = redirect;
      _environmentManager = environmentManager;
    }

    /// <inheritdoc/>
    public IntPtr GetParentWindowHwnd()
    {
      return _parentWindowWrapper.Handle;
    }

    /// <inheritdoc/>
    public string GetPreferencesDirectory(string id)
    {
      // Creates the folder on demand, so callers get an existing path; e.g. id "abc" yields
      // Preferences\Output\abc under the roaming directory.
      var preferencesDir = Path.Combine(_outputPrefsDir, id);
      _directory.CreateDirectoryIfItDoesntExist(preferencesDir);

      return preferencesDir;
    }

    /// <inheritdoc/>
    public string GetPreferencesDirectory(string pluginId, string moduleId)
    {
      // Nests module folders under their plugin, e.g. Output\pluginId\moduleId, also created if
      // missing.
      var preferencesDir = Path.Combine(_outputPrefsDir, pluginId, moduleId);
      _directory.CreateDirectoryIfItDoesntExist(preferencesDir);

      return preferencesDir;
    }

    /// <inheritdoc/>
    public string GetProductName()
    {
      return _redirect.GetProductName();
    }

    /// <inheritdoc/>
    public string GetServerEnvironment()
    {
      // Returns the environment value's string form in lower case.
      return _environmentManager.GetServerEnvironment().ToString().ToLower();
    }
  }
}
