/*
 * Forwards whole-file text reads, writes, appends and existence checks to System.IO.File for the
 * storage classes using IFileProxy. WriteAllText replaces a file's contents, while AppendAllText
 * adds to them.
 */
using System.IO;

namespace Alderex.Core.SystemProxies
{
    public class FileProxy : IFileProxy
    {
        public void WriteAllText(string path, string contents)
        {
            File.WriteAllText(path, contents);
        }

        public string ReadAllText(string path)
        {
            return File.ReadAllText(path);
        }

        public bool Exists(string path)
        {
            return File.Exists(path);
        }

        public void AppendAllText(string path, string contents)
        {
            File.AppendAllText(path, contents);
        }
    }
}
