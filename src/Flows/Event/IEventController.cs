/*
 * Declares actions on a displayed event: show it, snooze or dismiss from input, copy text, open a
 * web page, and extract the part of text to open.
 */
using Alderex.Core;

namespace Alderex.Flows.Event
{
    public interface IEventController
    {
        void Display(Core.Event evt);
        EventViewModel Snooze(EventInputModel inputModel);
        void Dismiss(EventInputModel inputModel);
        void CopyTextToClipboard(string text);
        void OpenWebPage(string text);

        string ExtractFragmentToOpen(string text);
    }
}
