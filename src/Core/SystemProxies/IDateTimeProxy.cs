/*
 * Supplies the current time through Now, so time reads go through an interface.
 */
using System;

namespace Alderex.Core.SystemProxies
{
    public interface IDateTimeProxy
    {
        DateTime Now();
    }
}
