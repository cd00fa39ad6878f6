/*
 * Downloads a resource as a string with one WebClient, created with the proxy and reused for every
 * call.
 */
using System;
using System.Net;

namespace Alderex.Core.SystemProxies
{
    public class WebClientProxy : IWebClientProxy
    {
        public string DownloadString(Uri address)
        {
            return webClient.DownloadString(address);
        }

        private readonly WebClient webClient = new WebClient();
    }
}
