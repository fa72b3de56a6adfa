// Replacement for Nova.Windows.Forms.CustomMessageBox: a modal message box shown in the configured font.
using System.Drawing;
using System.Windows.Forms;

namespace Nova.Windows.Forms
{
    public enum MessageBoxIconType
    {
        None,
        Information,
        Question,
        Warning,
        Error,
        Warn = Warning,
        QURSTION = Question,
        ERROR = Error
    }

    public static class CustomMessageBox
    {
        public static Font WindowFont { get; set; }
        public static AutoScaleMode WindowAutoScaleMode { get; set; }
        public static string LangFileName { get; set; }

        public static DialogResult ShowCustomMessageBox(IWin32Window owner, string text)
        {
            return ShowCustomMessageBox(owner, text, "", MessageBoxButtons.OK, MessageBoxIconType.Information);
        }

        public static DialogResult ShowCustomMessageBox(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            return ShowCustomMessageBox(owner, text, caption, buttons, MessageBoxIconType.Information);
        }

        public static DialogResult ShowCustomMessageBox(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIconType icon)
        {
            return Show(owner, text, caption, buttons, icon, false);
        }

        public static DialogResult ShowTopMostCustomMessageBox(IWin32Window owner, string text)
        {
            return ShowTopMostCustomMessageBox(owner, text, "", MessageBoxButtons.OK, MessageBoxIconType.Information);
        }

        public static DialogResult ShowTopMostCustomMessageBox(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            return ShowTopMostCustomMessageBox(owner, text, caption, buttons, MessageBoxIconType.Information);
        }

        public static DialogResult ShowTopMostCustomMessageBox(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIconType icon)
        {
            return Show(owner, text, caption, buttons, icon, true);
        }

        private static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIconType icon, bool topMost)
        {
            using (Form box = new Form())
            {
                box.Text = caption;
                box.FormBorderStyle = FormBorderStyle.FixedDialog;
                box.StartPosition = FormStartPosition.CenterScreen;
                box.MinimizeBox = box.MaximizeBox = box.ShowInTaskbar = false;
                box.TopMost = topMost;
                box.AutoScaleMode = WindowAutoScaleMode;
                if (WindowFont != null)
                    box.Font = WindowFont;
                box.AutoSize = true;
                box.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                FlowLayoutPanel panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(12) };
                panel.Controls.Add(new Label { Name = "label_Text", Text = text, AutoSize = true, MaximumSize = new Size(480, 0) });
                FlowLayoutPanel buttonPanel = new FlowLayoutPanel { AutoSize = true };
                foreach (DialogResult result in ButtonResults(buttons))
                {
                    Button button = new Button { Text = result.ToString(), DialogResult = result };
                    buttonPanel.Controls.Add(button);
                    if (box.AcceptButton == null)
                        box.AcceptButton = button;
                    box.CancelButton = button;
                }
                panel.Controls.Add(buttonPanel);
                box.Controls.Add(panel);
                box.Tag = icon;
                return owner == null ? box.ShowDialog() : box.ShowDialog(owner);
            }
        }

        private static DialogResult[] ButtonResults(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: return new[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.YesNo: return new[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.RetryCancel: return new[] { DialogResult.Retry, DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore: return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                default: return new[] { DialogResult.OK };
            }
        }
    }
}
