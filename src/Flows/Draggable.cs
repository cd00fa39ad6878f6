/*
 * Lets borderless windows be moved and resized with the mouse. It attaches MouseDown handlers that
 * make Windows treat a press as one on the title bar or on the lower-right sizing corner.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Alderex.Flows
{
    public class Draggable
    {
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;
        public const int HT_BOTTOMRIGHT = 0x11;

        [DllImportAttribute("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [DllImportAttribute("user32.dll")]
        public static extern bool ReleaseCapture();

        public static void RegisterDrag(MouseEventArgs e, IntPtr handle)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // Capture is released first so the window manager can take the mouse, and the
            // synthetic non-client press then starts the system move.
            ReleaseCapture();
            Draggable.SendMessage(handle, Draggable.WM_NCLBUTTONDOWN, Draggable.HT_CAPTION, 0);
        }

        public static void RegisterDrag(Control control, IntPtr handle, params Control[] controlsToAvoid)
        {
            // The control itself is always hooked. Children are recursed into only when they are
            // of the listed passive types, so buttons and text boxes keep their own mouse
            // behavior.
            control.MouseDown += (s, e) => Draggable.RegisterDrag(e, handle);

            foreach (Control child in control.Controls)
            {
                if (Draggable.ShouldRegisterForDragging(child) && Array.IndexOf(controlsToAvoid, child) == -1)
                {
                    // The recursive call passes no exclusion list, so controlsToAvoid applies only
                    // to direct children.
                    RegisterDrag(child, handle);
                }
            }
        }

        public static void RegisterResize(Control control, IntPtr handle)
        {
            control.MouseDown += (s, e) =>
            {
                // resizes the borderless window from its bottom right corner
                Draggable.ReleaseCapture();
                Draggable.SendMessage(handle, Draggable.WM_NCLBUTTONDOWN, Draggable.HT_BOTTOMRIGHT, 0);
            };
        }

        private static bool ShouldRegisterForDragging(Control control)
        {
            return control is ComponentFactory.Krypton.Toolkit.KryptonPanel ||
              control is ComponentFactory.Krypton.Toolkit.KryptonGroupBox ||
              control is FlowLayoutPanel ||
              control is PictureBox ||
              control is TableLayoutPanel ||
              control is ComponentFactory.Krypton.Toolkit.KryptonWrapLabel ||
              control is ComponentFactory.Krypton.Toolkit.KryptonLabel;
        }
    }
}
