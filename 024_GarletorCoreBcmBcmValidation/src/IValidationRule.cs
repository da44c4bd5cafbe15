/*
 * Rule contract: check an element given as object, say whether the rule applies to an element, and
 * report errors at context end and overall end.
 */
using Garletor.Core.Bcm.BcmModel;
using System.Collections.Generic;
namespace Garletor.Core.Bcm.BcmValidation
{
    public interface IValidationRule
    {
        IEnumerable<ValidationError> Validate(object element, ValidationContext validationContext);

        bool IsApplicableTo<T>(T element);

        IEnumerable<ValidationError> ValidateContextEnd(ValidationContext validationContext);

        IEnumerable<ValidationError> ValidateEnd(ValidationContext validationContext);
    }
}
