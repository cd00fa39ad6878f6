/*
 * Declares whole-file text write, read and append, plus a file existence check.
 */
namespace Alderex.Core.SystemProxies
{
    public interface IFileProxy
    {
        void WriteAllText(string path, string contents);
        string ReadAllText(string path);
        bool Exists(string path);
        void AppendAllText(string path, string contents);
    }
}
