/*
 * Registers ICryptoHelper as a single instance built from two fixed byte arrays, so every consumer
 * in the container gets the same helper holding the same arrays.
 */
using Autofac;

namespace Alderex.Core.Infrastructure
{
    internal class SensitiveModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder
                .Register(c => new CryptoHelper(new byte[] { 0x3A, 0x91, 0x5C, 0x07, 0xE4, 0x28, 0xB6, 0x6D, 0x14, 0xC9, 0x72, 0x0F, 0xA3, 0x58, 0xDE, 0x31, 0x86, 0x4B, 0xF0, 0x2D, 0x97, 0x6A, 0x1E, 0xC5 },
                                              new byte[] { 0x5E, 0x13, 0xA8, 0x47, 0xD2, 0x6C, 0x09, 0xB4 }))
                .As<ICryptoHelper>()
                .SingleInstance();
        }
    }
}
