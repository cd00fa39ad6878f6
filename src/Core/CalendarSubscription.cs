/*
 * Holds a calendar subscription's title and URI as plain settable properties.
 */
namespace Alderex.Core
{
    public class CalendarSubscription
    {
        public string Title { get; set; }
        public string Uri { get; set; }
    }
}
