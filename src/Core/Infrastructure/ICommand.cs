namespace Alderex.Core.Infrastructure
{
    /// <summary>
    /// Marks a command that IAppController dispatches to its ICommandHandler.
    /// </summary>
    public interface ICommand
    {
    }
}
