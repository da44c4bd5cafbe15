using System.Collections.Generic;
using System.Linq;
using Garletor.Verification.QAChecker.RegEx;

namespace Garletor.Verification.QAChecker.Services
{
    /// <summary>
    /// Merges imported regular expression rules into the rules a user has.
    /// </summary>
    public class RegExRulesAppender
    {
        /// <summary>
        /// With <paramref name="replaceExistingRules"/> the imported rules take the place of the existing ones. Otherwise
        /// they are added after them, but for a rule whose description an existing rule already has: the existing rule
        /// is kept.
        /// </summary>
        public IList<RegExRule> AppendExistingRules(bool replaceExistingRules, IList<RegExRule> importedRules, IList<RegExRule> existingRules)
        {
            if (replaceExistingRules)
            {
                return importedRules.ToList();
            }

            var merged = existingRules.ToList();
            foreach (var rule in importedRules)
            {
                if (merged.All(existing => existing.Description != rule.Description))
                {
                    merged.Add(rule);
                }
            }

            return merged;
        }
    }
}
