/*
 * Internal DITA validator that forwards its implementation, encoding provider and message location
 * provider to XmlValidator, supplying DITA settings instead.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.Validation;
using Garletor.FileTypeSupport.Filters.Xml.Dita.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Dita
{
    internal class DitaValidator : XmlValidator
    {
        public DitaValidator(XmlValidatorImplementation xmlValidatorImplementation, EncodingProvider encodingProvider, NativeMessageLocationProvider provider)
            : base(xmlValidatorImplementation, encodingProvider, provider)
        {
        }

        /// <summary>
        /// DitaFileSnifferValidator uses this same settings class, so sniffing-time and full
        /// validation share one DITA configuration.
        /// </summary>
        protected override ValidationSettings InitializeValidationSettings()
        {
            return new DitaValidationSettings();
        }
    }
}
