/*
 * Shows a link where the preview would be; clicking it opens an error dialog whose message depends
 * on the exception captured when the preview could not be set up.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.Preview
{
    /// <summary>
    /// <para>A control for indicating that preview is not available.</para>
    /// </summary>
    public partial class NoPreviewAvailableControl : UserControl
    {
        // Used to detect invalid or corrupt files.
        private const uint OfvOpenFileError = 2147680286u;

        /// <summary>
        /// Kept from construction only so that the link handler can choose the dialog text from it.
        /// </summary>
        private Exception _initialisationException;

        /// <summary>
        /// <para>Creates a new instance.</para>
        /// </summary>
        /// <param name="ex">The exception during initialisation.</param>
        public NoPreviewAvailableControl(Exception ex)
        {
            _initialisationException = ex;
            InitializeComponent();
        }

        #region Event Handling
        /// <summary>
        /// Event handler that opens the detailed explanation dialog.
        /// </summary>
        private void linkLabelNoPreviewAvailable_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A COMException with the OfvOpenFileError code gets the file-open error text. A
            // COMException with any other code gets the PowerPoint-not-supported text. Any other
            // exception gets the generic failure text followed by that exception's own message.
            COMException exception = _initialisationException as COMException;
            if (exception != null && (uint)exception.ErrorCode == OfvOpenFileError)
            {
                MessageBox.Show(StringResources.OFVFileOpenError, StringResources.NoPreviewAvailableControl_ErrorDialogTitle,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                if (exception != null && (uint)exception.ErrorCode != OfvOpenFileError)
                {
                    MessageBox.Show(this, StringResources.Preview_PowerPointNotSupported, StringResources.NoPreviewAvailableControl_ErrorDialogTitle,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // A blank line separates the two parts, giving "<failure
                    // text>\r\n\r\n<exception message>".
                    MessageBox.Show(this, string.Format("{0}\r\n\r\n{1}", StringResources.NoPreviewAvailableControl_InitialisationFailed, _initialisationException.Message), StringResources.NoPreviewAvailableControl_ErrorDialogTitle,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        #endregion
    }
}
