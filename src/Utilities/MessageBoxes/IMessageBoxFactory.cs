/*
 * Shows an OK box with a title and icon type, or a contextual box chosen by type; each enum here
 * has a single value.
 */
namespace SnagitCommonDotNet.Utilities.MessageBoxes
{
    public enum CustomMessageBoxIconType
    {
        Error
    }

    public enum ContextualMessageBoxType
    {
        PluginOutputError
    }

    public interface IMessageBoxFactory
    {
        void ShowOkMessageBox(string message, string title, CustomMessageBoxIconType iconType);
        void ShowContextualMessageBox(ContextualMessageBoxType type, string message);
    }
}
