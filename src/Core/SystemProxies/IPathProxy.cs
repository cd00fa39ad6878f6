/*
 * Declares extraction of the directory part of a given path.
 */
namespace Alderex.Core.SystemProxies
{
    public interface IPathProxy
    {
        string GetDirectoryName(string path);
    }
}
