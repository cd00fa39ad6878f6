/*
 * Puts starting a process by file name behind an interface.
 */
namespace Alderex.Core.SystemProxies
{
    public interface IProcessProxy
    {
        void Start(string fileName);
    }
}
