/*
 * Defines an empty ShowCalendar command and a handler that responds to it by opening the calendar
 * web address with Process.Start.
 */
using System.Diagnostics;
using Alderex.Core.Infrastructure;

namespace Alderex.Flows.Tray
{
    public class ShowCalendar : ICommand
    {
    }

    public class ShowCalendarHandler : ICommandHandler<ShowCalendar>
    {
        public void Handle(ShowCalendar command)
        {
            Process.Start("http://google.com/calendar");
        }
    }
}
