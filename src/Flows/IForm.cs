/*
 * Abstracts the Form members the flows use: modal and modeless showing, close notification, accept
 * and cancel buttons, icon, layout options and activation; QuickAddForm gets all of them from its
 * form base class.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Alderex.Flows
{
    public interface IForm : IDisposable
    {
        DialogResult ShowDialog();
        void Show();

        event FormClosedEventHandler FormClosed;

        IButtonControl AcceptButton { get; set; }
        IButtonControl CancelButton { get; set; }
        Icon Icon { get; set; }
        bool MaximizeBox { get; set; }
        FormStartPosition StartPosition { get; set; }
        FormBorderStyle FormBorderStyle { get; set; }

        void Activate();
    }
}
