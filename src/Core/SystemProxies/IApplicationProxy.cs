/*
 * Wraps application shutdown in a single Exit method behind an interface.
 */
namespace Alderex.Core.SystemProxies
{
    public interface IApplicationProxy
    {
        void Exit();
    }
}
