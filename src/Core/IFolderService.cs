/*
 * Declares one operation that ensures a data files folder exists.
 */
namespace Alderex.Core
{
    public interface IFolderService
    {
        void EnsureDataFilesFolderExists();
    }
}
