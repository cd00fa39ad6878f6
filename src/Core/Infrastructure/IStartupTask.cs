/*
 * Declares a parameterless Execute step for work done at startup.
 */
namespace Alderex.Core.Infrastructure
{
    public interface IStartupTask
    {
        void Execute();
    }
}
