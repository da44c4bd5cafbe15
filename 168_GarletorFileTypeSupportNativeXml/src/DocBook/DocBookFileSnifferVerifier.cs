using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml.DocBook
{
    /// <summary>
    /// The implementation of the sniffer verifier for DocBook.
    /// </summary>
    internal class DocBookFileSnifferVerifier : XmlFileSnifferVerifier
    {
        /// <summary>
        /// Gets the verification settings object.
        /// </summary>
        /// <returns>The verification settings object.</returns>
        protected override VerificationSettings GetVerificationSettingsObject()
        {
            // Supplies DocBook-specific rules; the base verifier performs the verification itself.
            return new DocBookVerificationSettings();
        }
    }
}
