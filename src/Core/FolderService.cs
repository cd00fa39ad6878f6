/*
 * Creates the folder for the local event storage file when that folder is missing, taking the
 * directory part of the file's path; e.g. C:\Data\events.dat gives C:\Data.
 */
using Alderex.Core.Infrastructure;
using Alderex.Core.SystemProxies;

namespace Alderex.Core
{
    public class FolderService : IFolderService
    {
        private readonly IDirectoryProxy directory;

        private readonly IPathProxy path;

        private readonly IAppSettings appSettings;

        public FolderService(IAppSettings appSettings, IDirectoryProxy directory, IPathProxy path) {
            this.directory = directory;
            this.appSettings = appSettings;
            this.path = path;
        }

        public void EnsureDataFilesFolderExists() {
            var dataStorageDirectory = path.GetDirectoryName(appSettings.LocalEventStorageFile);

            if (directory.Exists(dataStorageDirectory)) {
                return;
            }

            directory.CreateDirectory(dataStorageDirectory);
        }
    }
}
