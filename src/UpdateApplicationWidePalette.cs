/*
 * Command and handler that apply the stored theme's palette mode to Krypton controls across the
 * application.
 */
using Alderex.Core.Infrastructure;
using Alderex.Core.Settings;
using ComponentFactory.Krypton.Toolkit;

namespace Alderex
{
    /// <summary>
    /// Carries no data; the handler reads everything it needs from settings storage.
    /// </summary>
    public class UpdateApplicationWidePalette : ICommand
    {
    }

    public class UpdateApplicationWidePaletteHandler : ICommandHandler<UpdateApplicationWidePalette>
    {
        private readonly ISettingsStorage settingsStorage;

        public UpdateApplicationWidePaletteHandler(ISettingsStorage settingsStorage)
        {
            this.settingsStorage = settingsStorage;
        }

        public void Handle(UpdateApplicationWidePalette command)
        {
            var settings = settingsStorage.Get();

            var km = new KryptonManager();
            // GlobalPaletteMode set through any KryptonManager instance applies toolkit-wide, so
            // the local instance is not kept.
            km.GlobalPaletteMode = settings.Theme.PaletteMode;
        }
    }
}
