/*
 * Handles a QuickAdd command by asking the injected controller to show its form, without reading
 * anything from the command.
 */
using Alderex.Core.Infrastructure;

namespace Alderex.Flows.QuickAdd
{
    public class QuickAddHandler : ICommandHandler<QuickAdd>
    {
        readonly IQuickAddController controller;

        public QuickAddHandler(IQuickAddController controller)
        {
            this.controller = controller;
        }

        public void Handle(Flows.QuickAdd.QuickAdd command)
        {
            // A null controller passed to the constructor fails only here.
            controller.ShowForm();
        }
    }
}
