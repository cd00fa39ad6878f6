/*
 * Returns the directory part of a path through Path.GetDirectoryName.
 */
using System.IO;

namespace Alderex.Core.SystemProxies
{
    public class PathProxy : IPathProxy
    {
        public string GetDirectoryName(string path)
        {
            return Path.GetDirectoryName(path);
        }
    }
}
