/*
 * Holds bindable sharing state for the UI: the document share type, preset visibility, the active
 * output's icon and the progress of the current output. Outputter writes the progress fields when
 * a run starts and ends, and reads OutputInProgress and CanCancelOutput to decide whether
 * cancelling or progress reports apply.
 */
using System.Windows.Input;
using System.Windows.Media.Imaging;
using WPFCommonViewModel.ViewModel;

namespace SnagitCommonDotNet.Outputs
{
  /// <summary>
  /// The view model that manages the output button state.
  /// 1) Which button is currently Snag It
  /// 2) Which outputs are loading or preparing content
  /// 3) Which outputs are finish
  /// 4) Which of the above was the last to change state.
  /// </summary>
  public class SharingStateViewModel : ViewModelBase, ISharingStateInterop
  {
    private DocumentShareType _currentDocumentShareType;
    private string _videoDocumentBeingOutput;
    private bool _finishPresetVisible;
    private BitmapSource _activeOutputIcon;
    private bool _progressIsIndeterminate;
    private bool _outputInProgress;
    private double _outputProgress;
    private bool _canCancelOutput;

    public DocumentShareType CurrentDocumentShareType
    {
      get => _currentDocumentShareType;
      set
      {
        // Commands are requeried only when SetProperty reports a change, so availability is
        // re-evaluated against the new share type; setting the same value does nothing more.
        if (SetProperty(ref _currentDocumentShareType, value))
        {
          CommandManager.InvalidateRequerySuggested();
        }
      }
    }

    public string VideoDocumentBeingOutput
    {
      get => _videoDocumentBeingOutput;
      set => SetProperty(ref _videoDocumentBeingOutput, value);
    }

    public bool FinishPresetVisible
    {
      get { return _finishPresetVisible; }
      set { SetProperty(ref _finishPresetVisible, value); }
    }

    public BitmapSource ActiveOutputIcon
    {
      get => _activeOutputIcon;
      set => SetProperty(ref _activeOutputIcon, value);
    }

    public bool ProgressIsIndeterminate
    {
      get => _progressIsIndeterminate;
      set => SetProperty(ref _progressIsIndeterminate, value);
    }

    /// <summary>
    /// Set true by Outputter when a run starts and false when it ends; progress reports arriving
    /// while false are dropped.
    /// </summary>
    public bool OutputInProgress
    {
      get => _outputInProgress;
      set => SetProperty(ref _outputInProgress, value);
    }

    public double OutputProgress
    {
      // Reset to 0 at each start and then fed values out of 100 by ReportOutputProgress.
      get => _outputProgress;
      set => SetProperty(ref _outputProgress, value);
    }

    public bool CanCancelOutput
    {
      // Cancelling is honoured only while both this and OutputInProgress are true.
      get => _canCancelOutput;
      set => SetProperty(ref _canCancelOutput, value);
    }
  }
}
