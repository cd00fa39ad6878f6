/*
 * Declares quick-add operations: showing its form, submitting input, and displaying help.
 */
namespace Alderex.Flows.QuickAdd
{
    public interface IQuickAddController
    {
        void ShowForm();
        void QuickAdd(QuickAddInputModel inputModel);
        void DisplayQuickAddHelp();
    }
}
