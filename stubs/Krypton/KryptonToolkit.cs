// Stand-in for the Krypton Toolkit (ComponentFactory.Krypton.Toolkit), which no package registry
// serves. Only the members that Alderex calls are here, built on plain Windows Forms controls:
// Values.Text is the control's text, a context menu opens and raises Click, removing the second
// fixed form button drops the maximize box, and the global palette mode colours the forms.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public enum PaletteModeManager
    {
        ProfessionalSystem,
        Office2010Blue,
        Office2010Silver,
        Office2010Black
    }

    public enum PaletteTextHint
    {
        Inherit,
        SingleBitPerPixelGridFit
    }

    public enum PaletteRelativeAlign
    {
        Inherit,
        Near,
        Center,
        Far
    }

    /// <summary>
    /// Holds the palette mode of the whole application and colours every open Krypton form with it.
    /// </summary>
    public class KryptonManager : Component
    {
        private static PaletteModeManager globalPaletteMode = PaletteModeManager.Office2010Blue;

        public KryptonManager()
        {
        }

        public KryptonManager(IContainer container)
        {
            container.Add(this);
        }

        public PaletteModeManager GlobalPaletteMode
        {
            get { return globalPaletteMode; }
            set
            {
                globalPaletteMode = value;
                // In this stub only open KryptonForms follow a palette change, and only by their
                // back colour, while in Krypton every control that uses the global palette redraws
                // in the new colours.
                foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                {
                    var kryptonForm = form as KryptonForm;
                    if (kryptonForm != null)
                    {
                        kryptonForm.ApplyPalette();
                    }
                }
            }
        }

        internal static Color BackColor
        {
            get
            {
                switch (globalPaletteMode)
                {
                    case PaletteModeManager.Office2010Blue:
                        return Color.FromArgb(207, 221, 238);
                    case PaletteModeManager.Office2010Silver:
                        return Color.FromArgb(233, 237, 241);
                    case PaletteModeManager.Office2010Black:
                        return Color.FromArgb(150, 150, 150);
                    default:
                        return SystemColors.Control;
                }
            }
        }
    }

    /// <summary>
    /// Palette state of a control; the chained Header, Content and ShortText all reach the same text
    /// settings, which are applied to the owner control where it has an equivalent.
    /// </summary>
    public class PaletteState
    {
        private readonly Control owner;
        private Color color1;

        public PaletteState(Control owner)
        {
            this.owner = owner;
        }

        public PaletteState Header { get { return this; } }
        public PaletteState Content { get { return this; } }
        public PaletteState ShortText { get { return this; } }
        /// <summary>
        /// Hint is only stored in this stub and changes nothing, while in Krypton the text hint
        /// sets how the control's text is rendered.
        /// </summary>
        public PaletteTextHint Hint { get; set; }

        public Color Color1
        {
            get { return color1; }
            set
            {
                color1 = value;
                if (owner != null && value != Color.Transparent)
                {
                    owner.ForeColor = value;
                }
            }
        }

        public Font Font
        {
            get { return owner.Font; }
            set { owner.Font = value; }
        }

        public PaletteRelativeAlign TextH
        {
            set
            {
                var label = owner as Label;
                if (label != null)
                {
                    label.TextAlign = value == PaletteRelativeAlign.Center ? ContentAlignment.MiddleCenter
                        : value == PaletteRelativeAlign.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
                }
            }
        }
    }

    /// <summary>
    /// The text and image shown by a button or label.
    /// </summary>
    public class ContentValues
    {
        private readonly Control owner;

        public ContentValues(Control owner)
        {
            this.owner = owner;
        }

        public string Text
        {
            get { return owner.Text; }
            set { owner.Text = value; }
        }

        public Image Image
        {
            get { return owner is ButtonBase ? ((ButtonBase)owner).Image : ((Label)owner).Image; }
            set
            {
                if (owner is ButtonBase)
                {
                    ((ButtonBase)owner).Image = value;
                }
                else
                {
                    ((Label)owner).Image = value;
                }
            }
        }
    }

    public class KryptonForm : Form
    {
        private readonly FormFixedButtonSpecCollection _buttonSpecsFixed;

        public KryptonForm()
        {
            _buttonSpecsFixed = new FormFixedButtonSpecCollection(this);
            // In this stub the form's palette state has no owner, so a Color1 set on it is only
            // kept and the form's colours stay as they were, whereas Krypton draws the form's own
            // chrome from its StateCommon.
            StateCommon = new PaletteState(null);
            ApplyPalette();
        }

        public PaletteState StateCommon { get; private set; }

        /// <summary>
        /// Extra caption text; a plain form's caption has no place for it, so it is only kept.
        /// </summary>
        public string TextExtra { get; set; }

        internal void ApplyPalette()
        {
            BackColor = KryptonManager.BackColor;
        }

        /// <summary>
        /// The minimize, maximize and close buttons of the caption, in that order; removing one
        /// takes the button off the form.
        /// </summary>
        public class FormFixedButtonSpecCollection
        {
            private readonly Form form;
            private readonly List<string> specs = new List<string> { "Minimize", "Maximize", "Close" };

            public FormFixedButtonSpecCollection(Form form)
            {
                this.form = form;
            }

            public void RemoveAt(int index)
            {
                switch (specs[index])
                {
                    case "Minimize":
                        form.MinimizeBox = false;
                        break;
                    case "Maximize":
                        form.MaximizeBox = false;
                        break;
                    default:
                        form.ControlBox = false;
                        break;
                }

                specs.RemoveAt(index);
            }
        }
    }

    public class KryptonPanel : Panel, ISupportInitialize
    {
        public KryptonPanel()
        {
            BackColor = Color.Transparent;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class KryptonGroupBox : GroupBox
    {
    }

    public class KryptonComboBox : ComboBox, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class KryptonTextBox : TextBox
    {
    }

    public class KryptonButton : Button
    {
        public KryptonButton()
        {
            Values = new ContentValues(this);
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        public ContentValues Values { get; private set; }
    }

    public class KryptonLabel : Label
    {
        public KryptonLabel()
        {
            AutoSize = true;
            Values = new ContentValues(this);
            StateNormal = new PaletteState(this);
            StateCommon = new PaletteState(this);
        }

        public ContentValues Values { get; private set; }
        public PaletteState StateNormal { get; private set; }
        public PaletteState StateCommon { get; private set; }
    }

    public class KryptonWrapLabel : KryptonLabel
    {
    }

    /// <summary>
    /// A link label whose LinkClicked is a plain EventHandler.
    /// </summary>
    public class KryptonLinkLabel : LinkLabel
    {
        public KryptonLinkLabel()
        {
            AutoSize = true;
            Values = new ContentValues(this);
            base.LinkClicked += (s, e) =>
            {
                var handler = LinkClicked;
                if (handler != null)
                {
                    handler(this, e);
                }
            };
        }

        public ContentValues Values { get; private set; }

        public new event EventHandler LinkClicked;
    }

    public abstract class KryptonContextMenuItemBase
    {
    }

    public class KryptonContextMenuCollection : Collection<KryptonContextMenuItemBase>
    {
        public void AddRange(KryptonContextMenuItemBase[] items)
        {
            foreach (var item in items)
            {
                Add(item);
            }
        }
    }

    public class KryptonContextMenuItems : KryptonContextMenuItemBase
    {
        public KryptonContextMenuItems()
        {
            Items = new KryptonContextMenuCollection();
        }

        public KryptonContextMenuCollection Items { get; private set; }
    }

    public class KryptonContextMenuItem : KryptonContextMenuItemBase
    {
        public string Text { get; set; }
        public Image Image { get; set; }
        public Keys ShortcutKeys { get; set; }

        public event EventHandler Click;

        public void PerformClick()
        {
            var handler = Click;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// Opens a context menu strip built from its item groups at the mouse position.
    /// </summary>
    public class KryptonContextMenu : Component
    {
        public KryptonContextMenu()
        {
            Items = new KryptonContextMenuCollection();
        }

        public KryptonContextMenuCollection Items { get; private set; }

        public void Show(object caller)
        {
            var strip = new ContextMenuStrip();
            foreach (var group in Items)
            {
                if (strip.Items.Count > 0)
                {
                    strip.Items.Add(new ToolStripSeparator());
                }

                foreach (KryptonContextMenuItem item in ((KryptonContextMenuItems)group).Items)
                {
                    var menuItem = item;
                    strip.Items.Add(new ToolStripMenuItem(item.Text, item.Image, (s, e) => menuItem.PerformClick()) { ShortcutKeys = item.ShortcutKeys });
                }
            }

            strip.Show(Cursor.Position);
        }
    }
}
