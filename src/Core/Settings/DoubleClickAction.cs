/*
 * Defines a closed set of double-click choices, each pairing a number with display text, and turns
 * stored int or long numbers back into the matching choice.
 */
using System.Linq;

namespace Alderex.Core.Settings
{
    public class DoubleClickAction : NamedValue
    {
        /// <summary>
        /// Private, so these three fields are the only instances.
        /// </summary>
        DoubleClickAction(int value, string name) : base(value, name) { }

        public static readonly DoubleClickAction None = new DoubleClickAction(0, "do nothing");
        public static readonly DoubleClickAction QuickAdd = new DoubleClickAction(1, "open up quick add");
        public static readonly DoubleClickAction ShowCalendar = new DoubleClickAction(2, "show the calendar");

        /// <summary>
        /// The conversions search only this array, so every instance must be listed here.
        /// </summary>
        public static readonly DoubleClickAction[] All = new[] { None, QuickAdd, ShowCalendar }; 

        public static implicit operator DoubleClickAction(int value)
        {
            // For example, 2 gives ShowCalendar, while 5 makes Single throw
            // InvalidOperationException.
            return All.Single(a => a.Value == value);
        }

        public static implicit operator DoubleClickAction(long value)
        {
            return All.Single(a => a.Value == value);
        }
    }
}
