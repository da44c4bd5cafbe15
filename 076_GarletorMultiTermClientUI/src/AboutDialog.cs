namespace Garletor.MultiTerm.Client.UI
{
    using System.Drawing;

    using Garletor.MultiTerm.Client.UI.Properties;

    /// <summary>
    /// Thin wrapper that exposes the platform about box through IAboutDialog, so callers never
    /// touch the WinForms type directly.
    /// </summary>
    public class AboutDialog : IAboutDialog
    {
        private readonly Desktop.Platform.WinForms.AboutDialog _AboutDialog;

        #region Constructor

        public AboutDialog()
        {
            this._AboutDialog = new Desktop.Platform.WinForms.AboutDialog();
            // Default picture from the embedded resources; SetImage replaces it.
            this._AboutDialog.AboutImage = Resources.helpabout;
        }

        #endregion

        #region IAboutDialog Members

        public void ShowDialog()
        {
            this._AboutDialog.ShowDialog();
        }

        #endregion IAboutDialog Members

        #region Public Methods

        /// <summary>
        /// Sets the <see cref="Image"/> displayed in the about box to the provided image file
        /// </summary>
        /// <param name="imagePath">
        /// The path to the image file to use
        /// </param>
        public void SetImage(string imagePath)
        {
            // Image.FromFile throws if the file is missing or not a readable image format, and the
            // file stays locked while the image is in use.
            var image = Image.FromFile(imagePath);
            
            this._AboutDialog.AboutImage = image;
        }

        public void Close()
        {
            _AboutDialog.Close();
        }

        #endregion Public Methods
    }
}
