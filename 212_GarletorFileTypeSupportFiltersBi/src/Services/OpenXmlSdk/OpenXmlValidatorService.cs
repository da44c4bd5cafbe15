/*
 * Validates an Open XML package with the SDK's OpenXmlValidator and removes kinds of error this
 * filter ignores. Validate switches the current thread to the invariant culture for the run and
 * restores the previous culture in a finally block, even when validation throws. The errors pass
 * through a Where that drops any error matching one of four tests: data-type errors on listed
 * PageSetup attributes, data-type errors on Column width, undeclared smtClean or shapeId
 * attributes, and missing-reference errors on XmlColumnProperties in a table part.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Validation;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services.OpenXmlSdk
{
    internal class OpenXmlValidatorService : IOpenXmlValidator
    {
        /// <summary>
        /// Attribute names whose data-type errors on a PageSetup node are dropped; matching is a
        /// plain substring test on the error description.
        /// </summary>
        private static readonly IReadOnlyList<string> IgnorablePageSetupErrorUnsignedInts = new List<string>
        {
            "copies",
            "firstPageNumber",
            "fitToHeight",
            "fitToWidth",
            "paperSize",
            "scale",
            "verticalDpi",
            "horizontalDpi"
        };

        private static readonly IReadOnlyList<string> IgnorableColumnErrorUnsignedInts = new List<string>
        {
            "width"
        };

        /// <summary>
        /// Undeclared attribute names ignored on any node, because
        /// IsIgnorableUndeclaredAttributeError does not check the node type.
        /// </summary>
        private static readonly IReadOnlyList<string> IgnorableUndeclaredAttributes = new List<string>
        {
            "smtClean",
            "shapeId"
        };

        public IEnumerable<ValidationErrorInfo> Validate(OpenXmlPackage openXmlPackage)
        {
            // Fix for get page setup shows the error 'The value '5' is not a valid value for the attribute 'copies'. For OOXML Excel, valid values are 'unsignedInt'.'
            var previousCulture = GetCurrentCulture();
            SwitchToInvariantCulture();

            var validator = new OpenXmlValidator();

            try
            {
                return FilterValidationErrors(validator.Validate(openXmlPackage));
            }
            finally
            {
                SwitchCultureBack(previousCulture);
            }
        }

        private static IEnumerable<ValidationErrorInfo> FilterValidationErrors(IEnumerable<ValidationErrorInfo> validationErrors)
        {
            return ExcludeIgnorablePageSetupErrors(validationErrors);
        }

        private static IEnumerable<ValidationErrorInfo> ExcludeIgnorablePageSetupErrors(
            IEnumerable<ValidationErrorInfo> validationErrors)
        {
            // Applies all four tests, not only the page setup one, and an error is kept only when
            // every test is false. Where is deferred, so the tests run when the caller enumerates
            // the result.
            return validationErrors
                .Where(ve => 
                    !IsIgnorablePageSetupError(ve) 
                    && !IsIgnorableUndeclaredAttributeError(ve)
                    && !IsIgnorableColumnError(ve)
                    && !IsIgnorableXmlMappingError(ve));
        }

        private static bool IsIgnorablePageSetupError(ValidationErrorInfo validationError)
        {
            // All four conditions must hold. A Schema error with this Id on a PageSetup node whose
            // description mentions fitToWidth is dropped, while the same error on any other node
            // type is kept.
            return validationError.ErrorType == ValidationErrorType.Schema
                   && validationError.Id == "Sem_AttributeValueDataTypeDetailed"
                   && validationError.Node is PageSetup
                   && DescriptionContainsIgnorableErrorTerms(validationError.Description, IgnorablePageSetupErrorUnsignedInts);
        }

        private static bool IsIgnorableColumnError(ValidationErrorInfo validationError)
        {
            return validationError.ErrorType == ValidationErrorType.Schema
                   && validationError.Id == "Sem_AttributeValueDataTypeDetailed"
                   && validationError.Node is Column
                   && DescriptionContainsIgnorableErrorTerms(validationError.Description, IgnorableColumnErrorUnsignedInts);
        }

        private static bool IsIgnorableUndeclaredAttributeError(ValidationErrorInfo validationError)
        {
            return validationError.ErrorType == ValidationErrorType.Schema
                   && validationError.Id == "Sch_UndeclaredAttribute"
                   && DescriptionContainsIgnorableErrorTerms(validationError.Description, IgnorableUndeclaredAttributes);
        }

        private static bool IsIgnorableXmlMappingError(ValidationErrorInfo validationError)
        {
            // Unlike the other tests, this one matches a Semantic error and ignores the
            // description; it needs the node to be XmlColumnProperties inside a
            // TableDefinitionPart.
            return validationError.ErrorType == ValidationErrorType.Semantic
                   && validationError.Id == "Sem_MissingReferenceElement"
                   && validationError.Node is XmlColumnProperties
                   && validationError.Part is TableDefinitionPart;
        }

        private static bool DescriptionContainsIgnorableErrorTerms(string description, IReadOnlyList<string> ignorableElements)
        {
            // string.Contains is ordinal and case-sensitive, and any one listed term in the
            // description is enough.
            return ignorableElements.Any(description.Contains);
        }

        private static void SwitchToInvariantCulture()
        {
            // Only CurrentCulture of the calling thread changes; CurrentUICulture is left as it
            // was.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        }

        private static void SwitchCultureBack(CultureInfo previousCulture)
        {
             Thread.CurrentThread.CurrentCulture = previousCulture;
        }

        private static CultureInfo GetCurrentCulture()
        {
             return Thread.CurrentThread.CurrentCulture;
        }
    }
}
