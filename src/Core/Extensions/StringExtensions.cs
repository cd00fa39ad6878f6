using System;
using System.Collections.Generic;
using Alderex.Core.Infrastructure;

namespace Alderex.Core.Extensions
{
    /// <summary>
    /// Formatting and parsing use the application's fixed culture.
    /// </summary>
    public static class StringExtensions
    {
        public static string FormatTo(this string format, params object[] arguments)
        {
            return string.Format(AppSettings.Culture, format, arguments);
        }

        public static bool IsNotNullOrEmpty(this string value)
        {
            return !string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// Throws FormatException when the text is not a T.
        /// </summary>
        public static T ParseAs<T>(this string value)
        {
            return (T)Convert.ChangeType(value, typeof(T), AppSettings.Culture);
        }

        /// <summary>
        /// Gives the default of T for missing or unparsable text.
        /// </summary>
        public static T ParseAsSafe<T>(this string value)
        {
            try
            {
                return value == null ? default(T) : value.ParseAs<T>();
            }
            catch (FormatException)
            {
                return default(T);
            }
        }
    }

    public static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
            {
                action(item);
            }
        }
    }
}
