/*
 * EventId returns the last slash-separated segment of an entry's id URI, e.g. ".../events/abc"
 * gives "abc".
 */
using Google.GData.Client;

namespace Alderex.Core.GoogleSpecific
{
    public static class Extensions
    {
        public static string EventId(this AtomEntry entry)
        {
            var entryParts = entry.Id.AbsoluteUri.Split('/');
            if(entryParts.Length == 0)
                return null;
            return entryParts[entryParts.Length - 1];
        }
    }
}
