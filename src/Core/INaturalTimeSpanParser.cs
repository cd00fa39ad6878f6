/*
 * Converts natural period text to a nullable TimeSpan, and a TimeSpan back to text.
 */
using System;

namespace Alderex.Core
{
    public interface INaturalTimeSpanParser
    {
        TimeSpan? TryParse(string naturalPeriod);
        string Flatten(TimeSpan period);
    }
}
