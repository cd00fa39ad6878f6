/*
 * Wraps the quick-add text, which only the constructor can set.
 */
namespace Alderex.Flows.QuickAdd
{
    public class QuickAddInputModel
    {
        public string Content { get; private set; }

        public QuickAddInputModel(string quickAddText)
        {
            Content = quickAddText;
        }
    }
}
