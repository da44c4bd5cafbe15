using Garletor.FileTypeSupport.Native.Xml;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Filters.Xhtml
{
    internal class XhtmlFileSnifferVerifier : XmlFileSnifferVerifier
    {
        /// <summary>
        /// Uses the XML verifier's logic with XHTML verification settings in place of the plain XML
        /// ones.
        /// </summary>
        protected override VerificationSettings GetVerificationSettingsObject()
        {
            return new XHTMLVerificationSettings();
        }
    }
}
