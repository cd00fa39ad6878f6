using System.Windows.Forms;

namespace Alderex.UI
{
    /// <summary>
    /// Never shown. Creating it on the UI thread installs the Windows Forms SynchronizationContext
    /// that work from other threads is posted back to.
    /// </summary>
    public class MainInvisibleForm : Form
    {
        public MainInvisibleForm()
        {
            ShowInTaskbar = false;
            CreateHandle();
        }
    }
}
