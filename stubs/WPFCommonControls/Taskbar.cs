// Stand-in for the outside Windows taskbar API pack: the progress states the library sets.
namespace Microsoft.WindowsAPICodePack.Taskbar
{
    public enum TaskbarProgressBarState
    {
        NoProgress,
        Indeterminate,
        Normal
    }
}
