/*
 * Looks up validation rules, either all of them or those for one element.
 */
using System.Collections.Generic;
namespace Garletor.Core.Bcm.BcmValidation
{
    public interface IValidationRuleRegistry
    {
        IEnumerable<IValidationRule> GetAllRules();

        IEnumerable<IValidationRule> GetRulesForElement<T>(T element);
    }
}
