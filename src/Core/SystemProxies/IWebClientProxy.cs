/*
 * Downloads the content found at a URI and returns it as a string.
 */
using System;

namespace Alderex.Core.SystemProxies
{
    public interface IWebClientProxy
    {
        string DownloadString(Uri address);
    }
}
