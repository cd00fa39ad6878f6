/*
 * Declares a startup attempt that reports through a bool whether it succeeded.
 */
namespace Alderex.Core
{
    public interface IMainController
    {
        bool TryToStartApplication();
    }
}
