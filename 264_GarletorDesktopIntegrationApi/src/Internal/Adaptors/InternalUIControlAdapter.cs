using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Garletor.Desktop.IntegrationApi.Interfaces;
using Garletor.Desktop.Platform;

namespace Garletor.Desktop.IntegrationApi.Internal.Adaptors
{
    /// <summary>
    /// Shows a plug-in's control in the platform: a Windows Forms control as it is, a WPF element
    /// in an element host.
    /// </summary>
    internal class InternalUIControlAdapter : UserControl, IInternalUIControl
    {
        public InternalUIControlAdapter(IUIControl control)
        {
            PublicControl = control;
            var hosted = control as Control ?? (control is System.Windows.UIElement element ? new ElementHost { Child = element } : null);
            if (hosted != null)
            {
                hosted.Dock = DockStyle.Fill;
                Controls.Add(hosted);
            }
        }

        public IUIControl PublicControl { get; }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                PublicControl?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
