/*
 * Supplies the rule registry that validation draws its rules from.
 */
namespace Garletor.Core.Bcm.BcmValidation
{
    public interface IValidationRuleRegistryProvider
    {
        IValidationRuleRegistry GetRegistry();
    }
}
