using System.Windows.Forms;
using MideLix.API.UI;

namespace Garletor.Desktop.Platform.Adapters
{
    /// <summary>
    /// Hosts a plug-in's control (public API) filling this control, so the platform's UI can
    /// place it like its own.
    /// </summary>
    internal class PublicUIControlAdapter : UserControl, IInternalUIControl
    {
        public PublicUIControlAdapter(IUIControl external)
        {
            var control = external?.Control;
            if (control != null)
            {
                control.Dock = DockStyle.Fill;
                Controls.Add(control);
            }
        }
    }
}
