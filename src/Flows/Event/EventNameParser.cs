using System.Text.RegularExpressions;
using Alderex.Core.Extensions;

namespace Alderex.Flows.Event
{
    public class EventNameParser : IEventNameParser
    {
        /// <summary>
        /// True only when the name holds a link-like fragment.
        /// </summary>
        public bool CanBeOpened(string eventName)
        {
            return ExtractFragmentToOpen(eventName).IsNotNullOrEmpty();
        }

        public string ExtractFragmentToOpen(string eventName)
        {
            // Case-insensitive; the last character must not be punctuation, so a trailing '.' or
            // ',' is left out.
            var matches = Regex.Match(eventName, @"(?:(?:https?|ftp|file)://|www\.|ftp\.)[-A-Z0-9+&@#/%=~_|$?!:,.]*[A-Z0-9+&@#/%=~_|$]", RegexOptions.IgnoreCase);
            return matches.Success ? matches.Value : null;
        }
    }
}
