/*
 * Runs commands by type alone or from a given instance, returning itself so calls chain.
 */
namespace Alderex.Core.Infrastructure
{
    public interface IAppController
    {
        IAppController Execute<T>() where T : class, ICommand;
        IAppController Execute<T>(T commandData) where T : class, ICommand;
    }
}
