/*
 * Saves and loads a single DateTime; Load returns a nullable value.
 */
using System;

namespace Alderex.Core
{
    public interface ISessionStorage
    {
        void Save(DateTime session);
        DateTime? Load();
    }
}
