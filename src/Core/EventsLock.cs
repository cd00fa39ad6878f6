/*
 * Empty class whose instance serves only as the monitor that the refresh and display handlers lock
 * on.
 */
namespace Alderex.Core
{
    public class EventsLock
    {
    }
}
