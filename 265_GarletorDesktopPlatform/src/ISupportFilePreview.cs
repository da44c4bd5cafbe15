using System.Windows.Forms;

namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// Defines the support for previewing a file.
    /// </summary>
    public interface ISupportFilePreview
    {
        /// <summary>
        /// Gets or sets the preview window.
        /// </summary>
        Form PreviewWindow { get; set; }

        /// <summary>
        /// Sets the file to preview.
        /// </summary>
        /// <param name="textBoxPreviewFile">The text box holding the file to preview.</param>
        /// <returns><b>True</b> if the file was set, otherwise <b>False</b>.</returns>
        bool SetFileToPreivew(TextBox textBoxPreviewFile);

        /// <summary>
        /// Previews the file.
        /// </summary>
        /// <param name="textBoxPreviewFile">The text box holding the file to preview.</param>
        void DoPreview(TextBox textBoxPreviewFile);
    }
}
