using System;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// An application outside the program that shows previews.
    /// </summary>
    public interface IAbstractPreviewApplication
    {
        /// <summary>
        /// Raised when the user closes the preview in the application.
        /// </summary>
        event EventHandler<PreviewClosedEventArgs> PreviewClosed;

        /// <summary>
        /// Opens the application with the preview.
        /// </summary>
        void Launch();

        /// <summary>
        /// Tells the application that the program no longer needs the preview, so it may close it.
        /// </summary>
        void NotifyCanClose();
    }
}
