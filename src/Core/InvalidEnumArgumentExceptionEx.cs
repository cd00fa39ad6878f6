/*
 * Raises InvalidEnumArgumentException from a typed enum value, converting it to int for the base.
 */
using System;
using System.ComponentModel;

namespace Alderex.Core
{
    public class InvalidEnumArgumentExceptionEx<T> : InvalidEnumArgumentException
    {
        public InvalidEnumArgumentExceptionEx(string argumentName, T invalidValue) : base(argumentName, Convert.ToInt32(invalidValue), typeof(T)) {}
    }
}
