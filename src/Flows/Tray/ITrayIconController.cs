/*
 * Declares a disposable controller that displays the tray icon.
 */
using System;

namespace Alderex.Flows.Tray
{
    public interface ITrayIconController : IDisposable
    {
        void DisplayIcon();
    }
}
