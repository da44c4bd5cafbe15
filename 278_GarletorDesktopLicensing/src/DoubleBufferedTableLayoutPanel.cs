using System.ComponentModel;
using System.Windows.Forms;

namespace Garletor.DesktopLicensing
{
    /// <summary>
    /// A table layout panel that paints through a buffer, so that its pages don't flicker.
    /// </summary>
    public class DoubleBufferedTableLayoutPanel : TableLayoutPanel
    {
        public DoubleBufferedTableLayoutPanel(IContainer container)
        {
            container?.Add(this);
            DoubleBuffered = true;
        }
    }
}
