using System.Collections.Generic;
using System.Linq;

namespace Garletor.Core.Bcm.BcmValidation
{
    /// <summary>
    /// What a validation found.
    /// </summary>
    public class ValidationResult
    {
        public ValidationResult(IEnumerable<ValidationError> errors)
        {
            Errors = errors.ToList();
        }

        public IList<ValidationError> Errors { get; }

        /// <summary>
        /// True when nothing of error severity was found.
        /// </summary>
        public bool IsValid => Errors.All(e => e.Severity != ValidationSeverity.Error);
    }
}
