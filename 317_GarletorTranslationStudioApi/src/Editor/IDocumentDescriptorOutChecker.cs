namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// Use <see cref="IDocumentDescriptorOutChecker"/> when you want to implement a custom checkout resource behaviour for your DocumentDescriptor
    /// </summary>
    public interface IDocumentDescriptorOutChecker
    {
        /// <summary>
        /// Implements the custom document descriptor checkout behavior
        /// </summary>
        /// <param name="serverDocumentDescriptors">Server document description</param>
        /// <returns>Checked out files</returns>
        ITranslatableDocumentDescriptor[] CheckoutFiles(ITranslatableDocumentDescriptor[] serverDocumentDescriptors);
    }
}
