/*
 * Host contracts: a toast with an icon and an open-destination action, sleep prevention and its
 * release, and deleting a file if present.
 */
using System;
using System.Windows.Media.Imaging;

namespace SnagitCommonDotNet.Utilities
{
    public interface IToaster
    {
        void ShowToaster(string title, string message, BitmapSource icon, string location, Action openDestination);
    }

    public interface IPowerOptions
    {
        void PreventSleep();
        void AllowSleep();
    }

    public interface IFileAccessor
    {
        void DeleteIfExists(string path);
    }
}
