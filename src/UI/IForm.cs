/*
 * Exposes the Windows Forms members that controllers need from a form: modal and modeless display,
 * a closed event, accept and cancel buttons, border and start-position settings, and activation.
 */
namespace Alderex.UI
{
    using System;
    using System.Windows.Forms;
    using ComponentFactory.Krypton.Toolkit;

    /// <summary>
    /// Callers must dispose forms they obtain, since the interface extends IDisposable.
    /// </summary>
    public interface IForm : IDisposable
    {
        DialogResult ShowDialog();
        void Show();

        event FormClosedEventHandler FormClosed;

        IButtonControl AcceptButton { get; set; }
        IButtonControl CancelButton { get; set; }
        bool MaximizeBox { get; set; }
        FormStartPosition StartPosition { get; set; }
        FormBorderStyle FormBorderStyle { get; set; }

        void Activate();
    }

}
