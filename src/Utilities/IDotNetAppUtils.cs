namespace SnagitCommonDotNet.Utilities
{
    public enum ApplicationType
    {
        Capture,
        Editor
    }

    public interface IDotNetAppUtils
    {
        /// <summary>
        /// Which of the two host executables loaded the library.
        /// </summary>
        ApplicationType ApplicationType();
    }
}
