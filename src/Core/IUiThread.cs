/*
 * Declares two ways, Send and Post, to hand an Action to the UI thread.
 */
using System;

namespace Alderex.Core
{
    public interface IUiThread
    {
        void Send(Action action);
        void Post(Action action);
    }
}
