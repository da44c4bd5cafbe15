/*
 * Verifier handed to the XHTML sniffer: it keeps the XML sniffer validation and supplies
 * XhtmlValidationSettings through InitializeSettings.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.Validation;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Xhtml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xhtml
{
    internal class XhtmlFileSnifferVerifier : XmlFileSnifferValidator
    {
        public XhtmlFileSnifferVerifier(XmlValidatorImplementation xmlValidator)
            : base(xmlValidator)
        {
        }

        protected override ValidationSettings InitializeSettings()
        {
            return new XhtmlValidationSettings();
        }
    }
}
