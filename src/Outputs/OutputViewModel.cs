using SnagitCommonDotNet.Outputs.Updater;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using TechSmith.ExtensibilityFramework.Plugins.Output;
using WPFCommonViewModel.ViewModel;
using SnagitCommonDotNetRes;

namespace SnagitCommonDotNet.Outputs
{
  /// <summary>
  /// Viewmodel for each of the built in outputs.
  /// </summary>
  public class OutputViewModel : ViewModelBase, IOutputUpdateInfo
  {
    /// <summary>
    /// Shared instance representing "no output"; it has no icon, options or backing output.
    /// </summary>
    public static readonly OutputViewModel None = new OutputViewModel();
    private readonly TechSmithOutput _output;
    private Boolean _isPendingUninstall;
    private Version _latestAvailableVersion;
    private UpdateState _currentUpdateState;

    /// <summary>
    /// Constructor that is used as an object for both Custom and None output types. 
    /// </summary>
    private OutputViewModel()
    {
      // Id and plugin id "0" mark the None entry.
      OutputId = PluginId = "0";
      Title = Resources.OutputNoneTitle;
      ShareTypes = DocumentShareType.ImageAndVideo;
    }

    /// <summary>
    /// Constructor for all built in output viewmodels.
    /// </summary>
    /// <param name="title">Title of the output</param>
    /// <param name="description">Output description</param>
    /// <param name="iconHandle">Handle to the output icon</param>
    /// <param name="shareTypes">The share types this output supports</param>
    public OutputViewModel(string id, string title, string description, IntPtr iconHandle, DocumentShareType shareTypes)
    {
      IsBuiltIn = true;
      OutputId = PluginId = id;
      Title = title;
      Description = description;
      ShareTypes = shareTypes;
      if (iconHandle != IntPtr.Zero)
      {
        IconBitmap = Imaging.CreateBitmapSourceFromHIcon(
          iconHandle,
          System.Windows.Int32Rect.Empty,
          BitmapSizeOptions.FromEmptyOptions());
      }

      // A few built-in ids get their own options view model; every other id gets the generic
      // options.
      switch (id)
      {
        case "25234":
          Options = new ClipboardOptionsViewModel();
          break;
        case "25231":
          Options = new EmailOptionsViewModel();
          break;
        case "25233":
          Options = new ProgramOutputOptionsViewModel();
          break;
        default:
          Options = new OutputOptionsViewModel();
          break;
      }
    }

    /// <summary>
    /// Constructor for all non built-in outputs: Plug-ins and custom outputs.
    /// </summary>
    /// <param name="output">The output this view model represents</param>
    /// <param name="icon">TechSmith icon for this output</param>
    public OutputViewModel(TechSmithOutput output, BitmapSource icon)
    {
      // Non built-in outputs leave Options null and IsBuiltIn false.
      _output = output;

      IconBitmap = icon;
      Description = output.Description;
      OutputId = output.Id;
      PluginId = output.PluginId;
      Title = output.Name;
      HasOptions = output.CanShowOptions;
      CurrentVersion = output.Version;
      HasMenu = output.HasMenu;
      // ShareTypes starts empty and gains a flag for each media kind the output supports; none
      // means no flags.
      if (output.SupportsVideos)
      {
        ShareTypes |= DocumentShareType.Video;
      }
      if (output.SupportsAnimatedGifs)
      {
        ShareTypes |= DocumentShareType.AnimatedImage;
      }
      if (output.SupportsImages)
      {
        ShareTypes |= DocumentShareType.Image;
      }
    }
    /// <summary>
    /// Tells if the output is one that we ship
    /// </summary>
    public Boolean IsBuiltIn { get; }

    public BitmapSource IconBitmap { get; }

    public Boolean HasMenu { get; }

    public Boolean HasOptions { get; }

    public string Title { get; }

    public string Description { get; }

    public string OutputId { get; }

    public string PluginId { get; }

    public DocumentShareType ShareTypes { get; }

    public ICommand ShowOptionsCommand { get; set; }

    public ICommand UninstallOutputCommand { get; set; }

    public ICommand UpdateOutputCommand { get; set; }

    public Boolean IsPendingUninstall
    {
      get { return _isPendingUninstall; }
      set { SetProperty(ref _isPendingUninstall, value); }
    }

    public Version CurrentVersion { get; }

    public Version LatestAvailableVersion
    {
      get { return _latestAvailableVersion; }
      set { SetProperty(ref _latestAvailableVersion, value); }
    }
    
    public UpdateState CurrentUpdateState
    {
      get { return _currentUpdateState; }
      set { SetProperty(ref _currentUpdateState, value); }
    }

    /// <summary>
    /// Gets the menu options supported for the output type.
    /// </summary>
    public IEnumerable<IOutputMenuItem> Menu
    {
      get
      {
        try
        {
          // Plugin menu errors are swallowed so a faulty plugin shows an empty menu instead of
          // crashing the binding.
          return _output?.GetMenu() ?? new List<IOutputMenuItem>();
        }
        catch
        {
          return new List<IOutputMenuItem>();
        }
      }
    }

    public OutputOptionsViewModel Options { get; }
  }
}
