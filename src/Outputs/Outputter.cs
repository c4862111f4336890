/*
 * Runs one document through a TechSmith output plugin and mirrors that run in the shared sharing
 * state, the taskbar and the machine's sleep setting. OutputAsync wraps the work: it keeps the
 * machine awake, calls OutputAsyncImpl, shows any thrown exception in an error box, and resets
 * progress and frees the thumbnail in its finally block. OutputAsyncImpl builds file metadata,
 * starts progress with a fresh cancellation source, lets the plugin prepare, runs it according to
 * its threading mode, deletes the temp file if asked, and reports the result. The plugin calls
 * back into ReportOutputProgress through this object, and CancelOutput and ForceCleanupAfterOutput
 * may arrive while a run is in progress.
 */
using Microsoft.WindowsAPICodePack.Taskbar;
using SnagitCommonDotNet.ComponentModel;
using SnagitCommonDotNet.Outputs.Utilities;
using SnagitCommonDotNet.ShareHistory;
using SnagitCommonDotNet.Utilities;
using SnagitCommonDotNet.Utilities.MessageBoxes;
using SnagitCommonDotNet.Utilities.Wrappers;
using SnagitCommonDotNetRes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Input;
using TechSmith.ExtensibilityFramework.Plugins;
using TechSmith.ExtensibilityFramework.Plugins.Output;
using TechSmith.Win32;

namespace SnagitCommonDotNet.Outputs
{
  /// <summary>
  /// Responsible for helping to manage the output process
  /// </summary>   
  [SharedService(nameof(IOutputter), SharedServiceAttribute.ProductTypes.All)]
  public class Outputter : IOutputter, IDisposable
  {
    private readonly IOutputController _controller;
    private readonly SharingStateViewModel _sharingState;
    private readonly IShareHistory _shareHistory;
    private readonly IToaster _toaster;
    private readonly IMessageBoxFactory _messageBoxFactory;
    private readonly IFileAccessor _fileAccessor;
    private readonly ITaskbarManager _taskbarManager;
    private readonly ITechSmithOutputUtils _tscOutputUtils;
    private readonly IPowerOptions _powerOptions;
    /// <summary>
    /// Replaced at the start of every run by StartOutputProgress; CancelOutput signals it and the
    /// plugin receives its token.
    /// </summary>
    private CancellationTokenSource _cancelTokenForOutput;
    /// <summary>
    /// Set by ForceCleanupAfterOutput, possibly from another thread, and read and cleared under
    /// _forceFileCleanupLock once the plugin returns.
    /// </summary>
    private bool _forceFileCleanup;
    private readonly Object _forceFileCleanupLock = new Object();

    public Outputter(
      IOutputController controller,
      SharingStateViewModel sharingState,
      IShareHistory shareHistory,
      IToaster toaster,
      IMessageBoxFactory messageBoxFactory,
      IFileAccessor fileAccessor,
      ITaskbarManager taskbarManager,
      ITechSmithOutputUtils tscOutputUtils,
      IPowerOptions powerOptions
    )
    {
      _controller = controller;
      _sharingState = sharingState;
      _shareHistory = shareHistory;
      _toaster = toaster;
      _messageBoxFactory = messageBoxFactory;
      _fileAccessor = fileAccessor;
      _taskbarManager = taskbarManager;
      _tscOutputUtils = tscOutputUtils;
      _powerOptions = powerOptions;
    }

    /// <inheritdoc/>
    public void Dispose()
    {
      // Null before the first run and after disposal, so a second Dispose call does nothing.
      if (_cancelTokenForOutput != null)
      {
        _cancelTokenForOutput.Dispose();
        _cancelTokenForOutput = null;
      }
    }

    /// <inheritdoc/>
    public async Task OutputAsync(TechSmithOutput output, DocumentInfo docInfo)
    {
      try
      {
        // Paired with AllowSleep in the finally block so sleep is re-enabled even when the output
        // throws.
        _powerOptions.PreventSleep();
        await OutputAsyncImpl(output, docInfo);
      }
      catch (Exception exception)
      {
        // Any exception from preparing or running the plugin ends here as an error box and is not
        // rethrown.
        _messageBoxFactory.ShowOkMessageBox(
          exception.Message,
          Resources.ShareFailedErrorDialogTitle,
          CustomMessageBoxIconType.Error);
      }
      finally
      {
        // Runs on every path, including the early returns in OutputAsyncImpl, so the progress UI
        // is cleared; it accepts a null docInfo.
        FinishOutputProgress(docInfo);
        _powerOptions.AllowSleep();
      }
    }

    /// <summary>
    /// Implements <see cref="OutputAsync"/> but without the finally cleanup
    /// </summary>
    private async Task OutputAsyncImpl(TechSmithOutput output, DocumentInfo docInfo)
    {
      // Grouped as (matching plugin and failed PrepareScreencast) or null docInfo.
      // PrepareScreencast is called only for this one plugin id, and it runs before the null
      // check, so it is still called when docInfo is null.
      if (output.PluginId == "{672CDBDB-0270-4eb9-83EC-216377522D21}" &&
         !_controller.PrepareScreencast() ||
        docInfo == null)
      {
        return;
      }

      var fileInfo = GetFileMetadata(docInfo);

      var icon = _tscOutputUtils.GetIconForOutput(output);
      _sharingState.ActiveOutputIcon = icon;
      
      // Creates the cancellation source that every threading branch below reads, so this has to
      // come before any TryOutput call.
      StartOutputProgress(output.CanReportProgress, output.CanCancel);
      _controller.TrackOutput(output.PluginId);

      var result = default(OutputResultInfo);

      // A plugin can decline here after progress has started; the finally block in OutputAsync
      // then clears the progress state.
      if (!await output.TryPrepareOutputAsync(docInfo.DocumentName))
      {
        return;
      }

      // A mode other than the three handled below leaves result at its default value.
      switch (output.ThreadingMode)
      {
        // Runs the plugin synchronously on the calling thread.
        case OutputThreadingMode.WorkerThreadOptional:
          {
            result = output.TryOutput(
              new List<FileMetadata>(new[] { fileInfo }),
              this,
              _cancelTokenForOutput.Token).FirstOrDefault();
          }
          break;
        case OutputThreadingMode.WorkerThreadRequired:
          {
            // The lambda writes result through the closure; it is read only after Join returns.
            var thread = new Thread(() =>
            {
              result = output.TryOutput(
                new List<FileMetadata>(new[] { fileInfo }),
                this,
                _cancelTokenForOutput.Token).FirstOrDefault();
            });
            // The apartment state has to be set before Start, giving the plugin a single-threaded
            // apartment thread.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Joins on a pool thread so the caller awaits instead of blocking while the STA thread
            // works.
            await Task.Factory.StartNew(() => thread.Join());
            break;
          }
        case OutputThreadingMode.Asynchronous:
          {
            var resultsEnumerable = await output.TryOutputAsync(
              new List<FileMetadata>(new[] { fileInfo }),
              this,
              _cancelTokenForOutput.Token);
            // Only one file is sent, so only the first result is used; FirstOrDefault yields the
            // default when the plugin returns none.
            result = resultsEnumerable.FirstOrDefault();
            break;
          }
      }

      // Locked against ForceCleanupAfterOutput; a flag set after this block is kept and applies to
      // the next run's file.
      lock (_forceFileCleanupLock)
      {
        // Explicitly delete the temp capture if we forced an output before the DocumentEditor was finished with it.
        if (docInfo.ShouldCleanupFile || _forceFileCleanup)
        {
          _fileAccessor.DeleteIfExists(docInfo.FilePath);
          _forceFileCleanup = false;
        }
      }

      DisplayOutputResult(docInfo, output.Name, icon, result);
    }

    private void DisplayOutputResult(
      DocumentInfo docInfo,
      string name,
      System.Windows.Media.Imaging.BitmapSource icon,
      OutputResultInfo result)
    {
      // Only Success and Failure are acted on; other results show nothing.
      if (result.Result == OutputResult.Success)
      {
        // Copies the data so it stays on the clipboard after this process exits, retrying twice
        // 200 ms apart if the clipboard is busy.
        if (result.ClipboardData != null)
          Clipboard.SetDataObject(result.ClipboardData, true, 2, 200);
        // History is recorded only when the plugin reports where the file went.
        if (!string.IsNullOrEmpty(result.OutputLocation))
          _shareHistory.AddShareEvent(docInfo.DocumentName, name, result.OutputLocation, docInfo.ThumbnailHandle);

        // A success toast needs a message; the location and open action travel with it.
        if (!string.IsNullOrEmpty(result.Message))
          _toaster.ShowToaster(
            name,
            result.Message,
            icon,
            result.OutputLocation,
            result.OpenOutputDestinationAction);
      }
      else if (result.Result == OutputResult.Failure &&
        !string.IsNullOrEmpty(result.Message))
      {
        // A failure with an empty message shows nothing.
        _messageBoxFactory.ShowContextualMessageBox(ContextualMessageBoxType.PluginOutputError, result.Message);
      }
    }

    /// <inheritdoc/>
    public void ForceCleanupAfterOutput()
    {
      lock (_forceFileCleanupLock)
      {
        // Only a flag: the deletion itself happens in OutputAsyncImpl after the plugin returns.
        _forceFileCleanup = true;
      }
    }

    /// <inheritdoc/>
    public void CancelOutput()
    {
      // Ignored unless the current output allows cancelling and is still running; the source is
      // null if no run has started.
      if (_sharingState.CanCancelOutput && _sharingState.OutputInProgress)
      {
        _cancelTokenForOutput?.Cancel();
      }
    }

    private static FileMetadata GetFileMetadata(DocumentInfo docInfo)
    {
      FileMetadata fileInfo = null;
      // Checks run in order and later matches overwrite earlier ones, so video beats animated GIF
      // beats image; e.g. a document flagged both IsImage and IsAnimatedGif yields
      // AnimatedGifMetadata. With no flag set the result is null.
      if (docInfo.IsImage)
      {
        fileInfo = new ImageMetadata(
          docInfo.FilePath,
          docInfo.FileSize,
          docInfo.Dimensions,
          FileFormatUtils.GetFileFormatFromExtension(Path.GetExtension(docInfo.FilePath)));
      }

      if (docInfo.IsAnimatedGif)
      {
        fileInfo = new AnimatedGifMetadata(
          docInfo.FilePath,
          docInfo.FileSize,
          docInfo.Dimensions);
      }

      if (docInfo.IsVideo)
      {
        // The format is fixed at Mp4 whatever the extension, and fractional seconds are kept, e.g.
        // 90.5 becomes 1 minute 30.5 seconds.
        fileInfo = new VideoMetadata(
          docInfo.FilePath,
          TimeSpan.FromSeconds(docInfo.DurationInSeconds),
          docInfo.FileSize,
          docInfo.Dimensions,
          FileFormat.Mp4);
      }

      return fileInfo;
    }

    private void StartOutputProgress(bool bIsContinuous, bool bCanCancel)
    {
      // Disposes the previous run's source before replacing it, so cancelling now reaches only the
      // new run.
      _cancelTokenForOutput?.Dispose();
      _cancelTokenForOutput = new CancellationTokenSource();

      // A plugin that cannot report progress gets an indeterminate bar, e.g. CanReportProgress
      // false sets ProgressIsIndeterminate true and the taskbar to Indeterminate.
      _sharingState.ProgressIsIndeterminate = !bIsContinuous;
      _sharingState.CanCancelOutput = bCanCancel;
      _sharingState.OutputProgress = 0;
      _sharingState.OutputInProgress = true;

      if (_taskbarManager.GetIsPlatformSupported())
      {
        _taskbarManager.SetProgressState(bIsContinuous
          ? TaskbarProgressBarState.Normal
          : TaskbarProgressBarState.Indeterminate);
      }

      // Prompts WPF to requery CanExecute so commands bound to this state, such as cancelling,
      // refresh.
      CommandManager.InvalidateRequerySuggested();
    }

    /// <inheritdoc/>
    public void ReportOutputProgress(int progress, int fileIdx)
    {
      // Drops reports that arrive after FinishOutputProgress has ended the run.
      if (!_sharingState.OutputInProgress)
      {
        return;
      }

      _sharingState.OutputProgress = progress;

      if (_taskbarManager.GetIsPlatformSupported())
      {
        // Progress is read as a value out of 100, e.g. 40 fills the taskbar button 40 percent.
        _taskbarManager.SetProgressValue(progress, 100);
      }
    }

    private void FinishOutputProgress(DocumentInfo docInfo)
    {
      if (docInfo != null && docInfo.ThumbnailHandle != IntPtr.Zero)
      {
        // Frees the GDI thumbnail once per run, after DisplayOutputResult may have handed it to
        // share history.
        GDI32.DeleteObject(docInfo.ThumbnailHandle);
      }

      _sharingState.OutputInProgress = false;

      if (_taskbarManager.GetIsPlatformSupported())
      {
        _taskbarManager.SetProgressState(TaskbarProgressBarState.NoProgress);
      }

      CommandManager.InvalidateRequerySuggested();
    }
  }
}
