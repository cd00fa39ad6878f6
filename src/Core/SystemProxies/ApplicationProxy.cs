/*
 * Routes exit requests to the Windows Forms Application.Exit.
 */
using System.Windows.Forms;

namespace Alderex.Core.SystemProxies
{
    public class ApplicationProxy : IApplicationProxy
    {
        public void Exit()
        {
            Application.Exit();
        }
    }
}
