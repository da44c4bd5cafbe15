using System.Drawing;
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// A control in the program that shows previews.
    /// </summary>
    public interface IAbstractPreviewControl
    {
        Control Control { get; }

        /// <summary>
        /// The color the preview highlights the active segment with.
        /// </summary>
        Color PreferredHighlightColor { get; set; }

        /// <summary>
        /// Shows the preview file again.
        /// </summary>
        void Refresh();
    }
}
