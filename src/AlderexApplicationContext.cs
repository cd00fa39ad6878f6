/*
 * Turns on Windows Forms visual styles and text rendering, creates the invisible main form and
 * stores it with the current synchronization context in static properties. Then it resolves the
 * main controller and records in SuccessfulStart whether the application started.
 */
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using Alderex.Core;
using Alderex.Core.Infrastructure;
using Alderex.UI;

namespace Alderex
{
    internal class AlderexApplicationContext : ApplicationContext
    {
        public AlderexApplicationContext()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            MainInvisibleForm = new MainInvisibleForm();
            SynchronizationContext = AsyncOperationManager.SynchronizationContext;
            SuccessfulStart = ContainerAccessor.Resolve<IMainController>().TryToStartApplication();
        }

        public static SynchronizationContext SynchronizationContext { get; private set; }
        public static MainInvisibleForm MainInvisibleForm { get; private set; }
        public bool SuccessfulStart { get; private set; }
    }
}
