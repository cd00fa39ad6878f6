/*
 * Handles one command type; the generic parameter ties each handler to its command.
 */
namespace Alderex.Core.Infrastructure
{
    public interface ICommandHandler<T> where T : ICommand
    {
        void Handle(T command);
    }
}
