/*
 * Base for enum-like settings values that pair an integer with a display name and convert
 * implicitly to either one. ToString shows both, for example "1 - Silver".
 */
using System;

namespace Alderex.Core.Settings
{
    public abstract class NamedValue
    {
        public int Value { get; private set; }

        public string Name { get; private set; }

        protected NamedValue(int value, string name)
        {
            this.Value = value;
            this.Name = name;
        }

        public static implicit operator Int32(NamedValue namedValue)
        {
            return namedValue.Value;
        }

        public static implicit operator String(NamedValue namedValue)
        {
            return namedValue.Name;
        }

        public static implicit operator NamedValue(Int64 value)
        {
            return null;
        }

        public override string ToString()
        {
            return string.Format("{0} - {1}", this.Value, this.Name);
        }
    }
}
