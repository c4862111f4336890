/*
 * Taskbar progress: check platform support, then set a state and a current value out of a maximum.
 */
using Microsoft.WindowsAPICodePack.Taskbar;

namespace SnagitCommonDotNet.Utilities.Wrappers
{
    public interface ITaskbarManager
    {
        bool GetIsPlatformSupported();
        void SetProgressState(TaskbarProgressBarState state);
        void SetProgressValue(int currentValue, int maximumValue);
    }
}
