/*
 * Validator handed to DitaFileSniffer as its last constructor argument. It keeps the base
 * sniffer-validation logic and only substitutes DitaValidationSettings as its settings.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.Validation;
using Garletor.FileTypeSupport.Filters.Xml.Dita.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Dita
{
    public class DitaFileSnifferValidator : XmlFileSnifferValidator
    {
        public DitaFileSnifferValidator(XmlValidatorImplementation xmlValidator)
            : base(xmlValidator)
        {
        }

        protected override ValidationSettings InitializeSettings()
        {
            return new DitaValidationSettings();
        }
    }
}
