// Replacement for Nova.Drawing.FontAdjuster: sets a font on a control and all its children.
using System.Drawing;
using System.Windows.Forms;

namespace Nova.Drawing
{
    using Control = System.Windows.Forms.Control; // the namespace Nova.Control would hide the type here
    public static class FontAdjuster
    {
        public static void UpdateCtrlFont(Control ctrl, Font font)
        {
            UpdateCtrlFont(ctrl, font, AutoScaleMode.Font);
        }

        public static void UpdateCtrlFont(Control ctrl, Font font, AutoScaleMode scaleMode)
        {
            if (ctrl == null || font == null)
                return;
            ContainerControl container = ctrl as ContainerControl;
            if (container != null && scaleMode != AutoScaleMode.Inherit)
                container.AutoScaleMode = scaleMode;
            ctrl.Font = font;
            foreach (Control child in ctrl.Controls)
                UpdateCtrlFont(child, font, scaleMode);
        }
    }
}
