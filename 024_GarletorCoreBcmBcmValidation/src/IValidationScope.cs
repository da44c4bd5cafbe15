/*
 * Decides whether a given element falls within the validation scope.
 */
using Garletor.Core.Bcm.BcmModel;
namespace Garletor.Core.Bcm.BcmValidation
{
    public interface IValidationScope
    {
        bool IsElementInScope<T>(T element);
    }
}
