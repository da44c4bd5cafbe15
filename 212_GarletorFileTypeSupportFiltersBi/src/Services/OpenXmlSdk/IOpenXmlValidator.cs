/*
 * Declares a check that takes an opened Open XML package and returns the validation errors it
 * finds, as a sequence.
 */
using System.Collections.Generic;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Validation;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services.OpenXmlSdk {
    internal interface IOpenXmlValidator {
        IEnumerable<ValidationErrorInfo> Validate(OpenXmlPackage openXmlPackage);
    }
}
