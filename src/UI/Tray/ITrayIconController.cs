/*
 * Shows the tray icon when given a flag; disposing releases it.
 */
namespace Alderex.UI.Tray
{
    using System;

    public interface ITrayIconController : IDisposable
    {
        void DisplayIcon(bool run);
    }
}
