/*
 * Empty command type with no data, used only as a message.
 */
using Alderex.Core.Infrastructure;

namespace Alderex.Flows.AutoUpdate
{
    public class AppUpdateCheck : ICommand
    {
    }
}
