/*
 * Defines the four fixed themes, each tying a value and name to a Krypton palette mode, and finds
 * a theme from its stored number.
 */
using System.Linq;
using ComponentFactory.Krypton.Toolkit;

namespace Alderex.Core.Settings
{
    public class Theme : NamedValue
    {
        public static readonly Theme Blue = new Theme(0, "Blue", PaletteModeManager.Office2010Blue);
        public static readonly Theme Silver = new Theme(1, "Silver", PaletteModeManager.Office2010Silver);
        public static readonly Theme Black = new Theme(2, "Black", PaletteModeManager.Office2010Black);
        public static readonly Theme System = new Theme(3, "System", PaletteModeManager.ProfessionalSystem);

        /// <summary>
        /// All is declared after the four instances, so they are already set when the array is
        /// built, because static fields initialize in text order.
        /// </summary>
        public static readonly Theme[] All = new[] { Blue, Silver, Black, System };

        public Theme(int value, string name, PaletteModeManager paletteMode) : base(value, name)
        {
            this.PaletteMode = paletteMode;
        }

        public PaletteModeManager PaletteMode { get; private set; }

        public static implicit operator Theme(int value)
        {
            // Single throws when no theme has the value, for example 7, and also when two themes
            // share one.
            return All.Single(a => a.Value == value);
        }

        public static implicit operator Theme(long value)
        {
            return All.Single(a => a.Value == value);
        }
    }
}
