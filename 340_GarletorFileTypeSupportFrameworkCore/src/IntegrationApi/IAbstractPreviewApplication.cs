namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// An application outside the program that shows previews.
    /// </summary>
    public interface IAbstractPreviewApplication
    {
        /// <summary>
        /// Opens the application with the preview.
        /// </summary>
        void Launch();
    }
}
