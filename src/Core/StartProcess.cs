/*
 * Defines a command carrying a file name or any other string that Process.Start accepts, and a
 * handler that hands it straight to Process.Start.
 */
using System.Diagnostics;
using Alderex.Core.Infrastructure;

namespace Alderex.Core
{
    public class StartProcess : ICommand
    {
        public string FileName { get; private set; }

        public StartProcess(string fileName)
        {
            this.FileName = fileName;
        }
    }

    public class StartProcessHandler : ICommandHandler<StartProcess>
    {
        public void Handle(StartProcess command)
        {
            Process.Start(command.FileName);
        }
    }
}
