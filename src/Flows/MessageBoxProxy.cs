using System;
using System.Windows.Forms;
using Alderex.Core.Infrastructure;

namespace Alderex.Flows
{
    public class MessageBoxProxy : IMessageBoxProxy
    {
        private readonly IAppSettings appSettings;

        public MessageBoxProxy(IAppSettings appSettings)
        {
            this.appSettings = appSettings;
        }

        public DialogResult DisplayWarning(string text)
        {
            return MessageBox.Show(text, appSettings.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public DialogResult AskQuestion(string question)
        {
            return MessageBox.Show(question, appSettings.ApplicationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public void AskQuestion(string question, Action<DialogResult> handleResult)
        {
            handleResult(AskQuestion(question));
        }
    }
}
