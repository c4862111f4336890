using WPFCommonViewModel.ViewModel;

namespace SnagitCommonDotNet.Outputs
{
  /// <summary>
  /// Options of a built-in output; the clipboard, email and program outputs have their own.
  /// </summary>
  public class OutputOptionsViewModel : ViewModelBase
  {
  }

  public class ClipboardOptionsViewModel : OutputOptionsViewModel
  {
  }

  public class EmailOptionsViewModel : OutputOptionsViewModel
  {
  }

  public class ProgramOutputOptionsViewModel : OutputOptionsViewModel
  {
  }
}
