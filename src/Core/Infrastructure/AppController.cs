/*
 * Runs a command by resolving the ICommandHandler<T> registered for its type and passing it the
 * data. The parameterless overload passes null, and returning itself lets calls chain.
 */
using Autofac;

namespace Alderex.Core.Infrastructure
{
    public class AppController : IAppController
    {
        private readonly IContainer container;

        public AppController(IContainer container)
        {
            this.container = container;
        }
        
        public IAppController Execute<T>() where T : class, ICommand
        {
            return Execute<T>(null);
        }

        public IAppController Execute<T>(T commandData) where T : class, ICommand
        {
            var handler = container.Resolve<ICommandHandler<T>>();
            handler.Handle(commandData);
            return this;
        }
    }
}
