/*
 * Shows a warning or asks a question, returning the DialogResult the user picks.
 */
namespace Alderex.UI
{
    using System.Windows.Forms;

    public interface IMessageBoxProxy
    {
        DialogResult DisplayWarning(string text);
        DialogResult AskQuestion(string question);
    }
}
