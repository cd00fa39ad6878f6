/*
 * Creates the folder that will hold the local event storage file at startup when it is missing,
 * through directory and path proxies.
 */
using Alderex.Core.Infrastructure;
using System.IO;
using Alderex.Core.SystemProxies;

namespace Alderex.Core.Startup
{
    public class EnsureDataFilesFolderExists : IStartupTask
    {
        private readonly IDirectoryProxy directory;
        private readonly IPathProxy path;
        private readonly IAppSettings appSettings;

        public EnsureDataFilesFolderExists(IAppSettings appSettings, IDirectoryProxy directory, IPathProxy path)
        {
            this.directory = directory;
            this.appSettings = appSettings;
            this.path = path;
        }

        public void Execute()
        {
            // Only the parent folder of LocalEventStorageFile is ensured; the file itself is not
            // created here.
            var directory = this.path.GetDirectoryName(appSettings.LocalEventStorageFile);
            if (this.directory.Exists(directory))
            {
                return;
            }

            this.directory.CreateDirectory(directory);
        }
    }
}
