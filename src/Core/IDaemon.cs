/*
 * Declares a single parameterless Run method for daemon implementations.
 */
namespace Alderex.Core
{
    public interface IDaemon
    {
        void Run();
    }
}
