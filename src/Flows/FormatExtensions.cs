using System;
using Alderex.Core.Extensions;

namespace Alderex.Flows
{
    public static class FormatExtensions
    {
        public static string ToPrettyString(this Version version)
        {
            // No separator between Minor and Build, so version 1.2.3 gives "1.23".
            return "{0}.{1}{2}".FormatTo(version.Major, version.Minor, version.Build);
        }

        public static string ToExtendedPrettyString(this Version version)
        {
            return "{0}.{1}{2}.{3}".FormatTo(version.Major, version.Minor, version.Build, version.Revision);
        }
    }
}
