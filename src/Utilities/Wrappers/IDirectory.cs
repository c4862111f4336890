/*
 * Wraps directory creation behind an interface; DirectoryWrapper creates the folder only when
 * Directory.Exists reports it missing.
 */
using System.IO;

namespace SnagitCommonDotNet.Utilities.Wrappers
{
    public interface IDirectory
    {
        void CreateDirectoryIfItDoesntExist(string path);
    }

    public class DirectoryWrapper : IDirectory
    {
        public void CreateDirectoryIfItDoesntExist(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }
    }
}
