/*
 * Handles the CopyTextToClipboard command by putting its text on the Windows clipboard.
 */
using System.Windows.Forms;
using Alderex.Core.Infrastructure;

namespace Alderex.Flows.Event
{
    public class CopyTextToClipboardHandler : ICommandHandler<CopyTextToClipboard>
    {
        public void Handle(CopyTextToClipboard command)
        {
            Clipboard.SetText(command.Text);
        }
    }
}
