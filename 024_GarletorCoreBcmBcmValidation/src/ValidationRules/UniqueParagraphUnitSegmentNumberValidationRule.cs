/*
 * Reports paragraph units whose segment pairs reuse a segment number, checking the source and
 * target sides separately. Validate collects each side's numbers, passes each list to
 * GetDuplicateErrors and joins the two error lists. Each error carries the paragraph unit id, the
 * repeated number, the side name and the context's validation stack items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmValidation.Resources;
using Garletor.Core.Bcm.BcmValidation.ValidationRules;

namespace Garletor.Core.Bcm.BcmValidation.ValidationRules
{
    public class UniqueParagraphUnitSegmentNumberValidationRule : ValidationRule<ParagraphUnit>
    {
        public override IEnumerable<ValidationError> Validate(ParagraphUnit element, ValidationContext validationContext)
        { // Get all source and target segment numbers
            // Each side is checked only against itself, so a source and its own target may share a
            // number without an error.
            IEnumerable<string> sourceSegmentNumbers = element.SegmentPairs.Select(sp => sp.Source.SegmentNumber);
            IEnumerable<string> targetSegmentNumbers = element.SegmentPairs.Select(sp => sp.Target.SegmentNumber);
            
            IEnumerable<ValidationError> result = new List<ValidationError>();

            // Check for duplicates in source segment numbers
            result = result.Concat(GetDuplicateErrors(sourceSegmentNumbers, element.Id, true, validationContext));

            // Check for duplicates in target segment numbers
            result = result.Concat(GetDuplicateErrors(targetSegmentNumbers, element.Id, false, validationContext));

            // ToArray runs the lazy concatenation once so its length can be checked.
            ValidationError[] validationErrors = result.ToArray();
            // Null, not an empty array, stands for no duplicates found.
            return validationErrors.Length > 0 ? validationErrors : null;
        }

        private IEnumerable<ValidationError> GetDuplicateErrors(IEnumerable<string> segmentNumbers, string paragraphUnitId, bool isSource, ValidationContext validationContext)
        { // Get segment numbers that appear more than once
            // Grouping is by exact string, so "1", "2", "1" gives one error for "1" however often
            // it repeats, while "1" and "01" count as different numbers.
            IEnumerable<string> duplicateSegmentNumbers = segmentNumbers.GroupBy(x => x).Where(group => group.Count() > 1).Select(group => group.Key);

            var duplicateErrors = new List<ValidationError>();
            foreach (string duplicateSegmentNumber in duplicateSegmentNumbers)
            {
                // Create and add the validation error
                duplicateErrors.Add(new ValidationError(
                    ValidationMemberHelper.GetMemberNameOf(() => ValidationErrorCodes.UniqueParagraphUnitSegmentNumber),
                    ValidationErrorCodes.UniqueParagraphUnitSegmentNumber,
                    new object[] { paragraphUnitId, duplicateSegmentNumber, isSource ? "source" : "target" },
                    ValidationSeverity.Error,
                    validationContext.ValidationStack.GetStackItems()));
            }

            return duplicateErrors;
        }
    }
}
