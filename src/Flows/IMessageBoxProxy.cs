/*
 * Shows warnings and questions; one AskQuestion returns the DialogResult directly, the other
 * passes it to a callback.
 */
using System;
using System.Windows.Forms;

namespace Alderex.Flows
{
    public interface IMessageBoxProxy
    {
        DialogResult DisplayWarning(string text);
        DialogResult AskQuestion(string question);
        void AskQuestion(string question, Action<DialogResult> handleResult);
    }
}
