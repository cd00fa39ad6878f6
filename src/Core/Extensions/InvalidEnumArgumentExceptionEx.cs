/*
 * A typed InvalidEnumArgumentException: the base receives the value through Convert.ToInt32, which
 * throws if the value cannot convert to int.
 */
using System;
using System.ComponentModel;

namespace Alderex.Core.Extensions
{
    public class InvalidEnumArgumentExceptionEx<T> : InvalidEnumArgumentException
    {
        public InvalidEnumArgumentExceptionEx(string argumentName, T invalidValue)
            : base(argumentName, Convert.ToInt32(invalidValue), typeof(T))
        {
        }
    }
}
