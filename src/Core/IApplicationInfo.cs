namespace Alderex.Core
{
    using System;

    /// <summary>
    /// Version and descriptive details of the running application.
    /// </summary>
    public interface IApplicationInfo
    {
        Version Version { get; }
        string Name { get; }        
        string Title { get; }
        string Copyright { get; }
        string Company { get; }
    }
}
