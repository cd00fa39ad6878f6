/*
 * Holds the status of a quick-add request, fixed when the view model is constructed.
 */
using Alderex.Core;

namespace Alderex.Flows.QuickAdd
{
    public class QuickAddViewModel
    {
        public CalendarRequestStatus RequestStatus { get; private set; }

        public QuickAddViewModel(CalendarRequestStatus requestStatus)
        {
            RequestStatus = requestStatus;
        }
    }
}
