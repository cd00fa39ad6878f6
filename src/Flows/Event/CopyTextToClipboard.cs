/*
 * Command carrying the text to be placed on the clipboard.
 */
using Alderex.Core.Infrastructure;

namespace Alderex.Flows.Event
{
    public class CopyTextToClipboard : ICommand
    {
        public string Text { get; private set; }

        public CopyTextToClipboard(string text)
        {
            Text = text;
        }
    }
}
