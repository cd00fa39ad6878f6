/*
 * Supplies the current local time, read from DateTime.Now on each call.
 */
using System;

namespace Alderex.Core.SystemProxies
{
    public class DateTimeProxy : IDateTimeProxy
    {
        public DateTime Now()
        {
            return DateTime.Now;
        }
    }
}
