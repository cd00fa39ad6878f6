/*
 * Forwards a file name or address to Process.Start behind an injectable interface.
 */
using System.Diagnostics;

namespace Alderex.Core.SystemProxies
{
    public class ProcessProxy : IProcessProxy
    {
        #region IProcessProxy Members

        public void Start(string fileName) {
            Process.Start(fileName);
        }

        #endregion
    }
}
