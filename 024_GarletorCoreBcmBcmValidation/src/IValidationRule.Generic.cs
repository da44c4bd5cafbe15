/*
 * Typed form of the rule contract, letting a rule accept one element type.
 */
using Garletor.Core.Bcm.BcmModel;
using System.Collections.Generic;
namespace Garletor.Core.Bcm.BcmValidation
{
    public interface IValidationRule<in TElement> : IValidationRule
    {
        IEnumerable<ValidationError> Validate(TElement element, ValidationContext validationContext);
    }
}
