/*
 * Lists the outcomes of a calendar request: success, authorization failure or network failure.
 */
namespace Alderex.Core
{
    public enum CalendarRequestStatus
    {
        Success,
        AuthorizationError,
        NetworkError
    }
}
