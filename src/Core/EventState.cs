/*
 * Names the three states an event can take: pending, snoozed or dismissed.
 */
namespace Alderex.Core
{
    public enum EventState
    {
        Pending,
        Snoozed,
        Dismissed
    }
}
