using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>GallaRex's tools: Excel, the lock.</summary>
    public partial class GallaRexTests
    {
        /// <summary>Posts key downs and ups of <paramref name="keys"/> to <paramref name="window"/>, then runs a modal message loop (which, unlike DoEvents,
        /// passes them through Application's message filters) until <paramref name="done"/> holds or 10 s pass.</summary>
        private static bool TypeKeys(Control window, Func<bool> done, params Keys[] keys)
        {
            Type msg = typeof(Form).Assembly.GetType("System.Windows.Forms.Msg");
            MethodInfo post = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public,
                null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
            foreach (Keys key in keys)
                foreach (int m in new[] { 0x100, 0x101 })
                    post.Invoke(null, new object[] { window.Handle, Enum.ToObject(msg, m), new IntPtr((int)key), IntPtr.Zero });
            using (Form loop = new Form { ShowInTaskbar = false })
            using (Timer timer = new Timer { Interval = 20 })
            {
                int end = Environment.TickCount + 10000;
                timer.Tick += delegate { if (done() || Environment.TickCount > end) loop.Close(); };
                loop.Shown += delegate { timer.Start(); };
                Func<Form, bool> answer = Answer;
                Answer = f => f == loop;
                loop.ShowDialog();
                Answer = answer;
            }
            return done();
        }

        [Fact]
        public void ExcelOpensAWorkbookWithoutAnError()
        {
            RunMain(main =>
            {
                Call(main, "toolStripMenuItem_Excel_Click", null, EventArgs.Empty);
                Assert.True(main.Visible);
            });
            Assert.DoesNotContain(ClosedBoxes, box => box.Contains("excel"));
        }

        [Fact]
        public void LockedGallaRexUnlocksWithEscAndThePasswordTypedAsKeys_AWrongOneIsRefused()
        {
            FreshSettings();
            try
            {
                RunMain(main =>
                {
                    GallaRex.SysConfig.sysData.UnLockPassword = "ab1";
                    Answer = f => { if (f is GallaRex.TipLockWindow) f.AcceptButton.PerformClick(); return f is GallaRex.TipLockWindow; };
                    Call(main, "ToolStripMenuItem_Lock_Click", null, EventArgs.Empty);
                    Assert.True(GallaRex.SysConfig.sysData.IsComputerLock);
                    Form password = Field<Form>(main, "_keyPasswordWindow");
                    Func<bool> refused = () => password.Controls.Find("label_PassWordError", true)[0].Visible;

                    Assert.True(TypeKeys(main, refused, Keys.Escape, Keys.A, Keys.B, Keys.D2, Keys.Return));
                    Assert.True(GallaRex.SysConfig.sysData.IsComputerLock);
                    Assert.True(TypeKeys(main, () => !GallaRex.SysConfig.sysData.IsComputerLock, Keys.A, Keys.B, Keys.D1, Keys.Return));
                    Assert.False(password.Visible);
                });
            }
            finally
            {
                FreshSettings();   // a failure would leave the lock in the settings of the next start
            }
        }
    }
}
