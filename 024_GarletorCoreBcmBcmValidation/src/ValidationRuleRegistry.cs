/*
 * Holds a fixed list of rules, copied from the sequence given at construction, and serves either
 * all of them or only those whose IsApplicableTo accepts a given element. It returns itself as its
 * own provider, so a validator can be built from it through either interface.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Bcm.BcmValidation.ValidationRules;

namespace Garletor.Core.Bcm.BcmValidation
{
    /// <summary>
    /// The rules a validator applies.
    /// </summary>
    public class ValidationRuleRegistry : IValidationRuleRegistry, IValidationRuleRegistryProvider
    {
        private readonly List<IValidationRule> _rules;

        public ValidationRuleRegistry(IEnumerable<IValidationRule> rules)
        {
            _rules = rules.ToList();
        }

        /// <summary>
        /// The registry with the rules of this assembly.
        /// </summary>
        public static ValidationRuleRegistry CreateDefault()
        {
            return new ValidationRuleRegistry(new IValidationRule[]
            {
                new UniqueParagraphUnitSegmentNumberValidationRule()
            });
        }

        public IEnumerable<IValidationRule> GetAllRules() => _rules;

        /// <summary>
        /// The filter runs again on each call and keeps registration order.
        /// </summary>
        public IEnumerable<IValidationRule> GetRulesForElement<T>(T element) => _rules.Where(rule => rule.IsApplicableTo(element));

        public IValidationRuleRegistry GetRegistry() => this;
    }
}
