using System;

namespace Alderex.Core
{
    /// <summary>
    /// Identity values of the running program. Version is a System.Version, and the other members
    /// are strings.
    /// </summary>
    public interface IAppInfo
    {
        Version Version { get; }
        string Name { get; }
        string Title { get; }
        string Copyright { get; }
        string Company { get; }
    }
}
