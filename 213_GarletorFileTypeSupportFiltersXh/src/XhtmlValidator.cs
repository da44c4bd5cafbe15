using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.Validation;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Xhtml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xhtml
{
    /// <summary>
    /// The XML validator with the XHTML validation settings, as the sniffer's verifier uses them.
    /// </summary>
    internal class XhtmlValidator : XmlValidator
    {
        public XhtmlValidator(XmlValidatorImplementation xmlValidatorImplementation, EncodingProvider encodingProvider, NativeMessageLocationProvider provider)
            : base(xmlValidatorImplementation, encodingProvider, provider)
        {
        }

        protected override ValidationSettings InitializeValidationSettings() => new XhtmlValidationSettings();
    }
}
