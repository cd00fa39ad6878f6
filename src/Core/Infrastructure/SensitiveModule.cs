using Autofac.Builder;

namespace Alderex.Core.Infrastructure
{
    /// <summary>
    /// Registers the crypto helper once, as a singleton, with a 24-byte key and an 8-byte second
    /// argument.
    /// </summary>
    internal class SensitiveModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder
                .Register(c => new CryptoHelper(new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 },
                                              new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 }))
                .As<ICryptoHelper>()
                .SingletonScoped();
        }
    }
}
