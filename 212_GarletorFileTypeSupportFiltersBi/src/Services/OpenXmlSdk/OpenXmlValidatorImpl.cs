/*
 * Wraps the Open XML SDK validator behind IOpenXmlValidator so callers depend on an interface. One
 * validator is created per wrapper and reused for every call.
 */
#region Using Directives
using System.Collections.Generic;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Validation;
#endregion

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services.OpenXmlSdk
{
    internal class OpenXmlValidatorImpl : IOpenXmlValidator
    {
        private readonly OpenXmlValidator _validator;

        public OpenXmlValidatorImpl()
        {
            _validator = new OpenXmlValidator();
        }

        #region Implementation of IOpenXmlValidator

        public IEnumerable<ValidationErrorInfo> Validate(OpenXmlPackage openXmlPackage)
        {
            // Problems come back as an enumerable of error entries; an empty result means none
            // were found.
            return _validator.Validate(openXmlPackage);
        }

        #endregion
    }
}
