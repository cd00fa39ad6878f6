/*
 * Forwards directory checks and creation to System.IO.Directory. CreateDirectory also creates any
 * missing parent directories.
 */
using System.IO;

namespace Alderex.Core.SystemProxies
{
    public class DirectoryProxy : IDirectoryProxy
    {
        public bool Exists(string path)
        {
            return Directory.Exists(path);
        }

        public DirectoryInfo CreateDirectory(string path)
        {
            return Directory.CreateDirectory(path);
        }
    }
}
