/*
 * Defines a command carrying a target string and a handler that passes it unchanged to
 * Process.Start.
 */
using System.Diagnostics;
using Alderex.Core.Infrastructure;

namespace Alderex.Core
{
    public class Open : ICommand
    {
        public string Target { get; private set; }

        public Open(string target)
        {
            this.Target = target;
        }
    }

    public class OpenHandler : ICommandHandler<Open>
    {
        public void Handle(Open command)
        {
            Process.Start(command.Target);
        }
    }
}
