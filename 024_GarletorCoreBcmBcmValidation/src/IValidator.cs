/*
 * Validates a whole document and returns the outcome as one result.
 */
using Garletor.Core.Bcm.BcmModel;
namespace Garletor.Core.Bcm.BcmValidation
{
    public interface IValidator
    {
        ValidationResult Validate(Document document);
    }
}
