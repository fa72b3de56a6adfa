// Stand-in for Nova.Control.DoubleBufferControl.DoubleBufferPanel: a double-buffered panel.
namespace Nova.Control.DoubleBufferControl
{
    public class DoubleBufferPanel : global::System.Windows.Forms.Panel
    {
        public DoubleBufferPanel()
        {
            DoubleBuffered = true;
        }
    }
}
