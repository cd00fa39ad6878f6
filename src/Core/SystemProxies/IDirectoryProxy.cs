/*
 * Declares directory existence checks and directory creation returning DirectoryInfo.
 */
using System.IO;

namespace Alderex.Core.SystemProxies
{
    public interface IDirectoryProxy
    {
        bool Exists(string path);
        DirectoryInfo CreateDirectory(string path);
    }
}
