using System.Collections.Generic;

namespace Garletor.Core.Bcm.BcmValidation.ValidationRules
{
    /// <summary>
    /// Base of rules for elements of type <typeparamref name="TElement"/>; a rule returns null when it finds nothing.
    /// </summary>
    public abstract class ValidationRule<TElement> : IValidationRule<TElement>
    {
        public abstract IEnumerable<ValidationError> Validate(TElement element, ValidationContext validationContext);

        public IEnumerable<ValidationError> Validate(object element, ValidationContext validationContext)
        {
            return element is TElement typed ? Validate(typed, validationContext) : null;
        }

        public virtual bool IsApplicableTo<T>(T element) => element is TElement;

        /// <summary>
        /// Called when the element that holds the rule's elements (e.g. the file) is done.
        /// </summary>
        public virtual IEnumerable<ValidationError> ValidateContextEnd(ValidationContext validationContext) => null;

        /// <summary>
        /// Called when the document is done.
        /// </summary>
        public virtual IEnumerable<ValidationError> ValidateEnd(ValidationContext validationContext) => null;
    }
}
