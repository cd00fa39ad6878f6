/*
 * Declares QuickAdd as an empty ICommand carrying no data.
 */
using Alderex.Core.Infrastructure;

namespace Alderex.Flows.QuickAdd
{
    public class QuickAdd : ICommand
    {
    }
}
