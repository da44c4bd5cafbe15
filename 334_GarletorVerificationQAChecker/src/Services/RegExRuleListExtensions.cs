using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Verification.QAChecker.RegEx;

namespace Garletor.Verification.QAChecker.Services
{
    /// <summary>
    /// What the regular expressions page does with its list of rules.
    /// </summary>
    public static class RegExRuleListExtensions
    {
        /// <summary>
        /// Puts <paramref name="newRule"/> in the place of <paramref name="oldRule"/>; a rule not in the list changes
        /// nothing.
        /// </summary>
        public static void Update(this IList<RegExRule> rules, RegExRule oldRule, RegExRule newRule)
        {
            var index = rules.IndexOf(oldRule);
            if (index >= 0)
            {
                rules[index] = newRule;
            }
        }

        /// <summary>
        /// The rules whose description, source and target pattern each contain the text given for it (ignoring case);
        /// an empty text takes every rule.
        /// </summary>
        public static IList<RegExRule> Filter(this IList<RegExRule> rules, string description, string regExSource, string regExTarget)
        {
            return rules.Where(rule => Contains(rule.Description, description)
                                       && Contains(rule.RegExSource, regExSource)
                                       && Contains(rule.RegExTarget, regExTarget)).ToList();
        }

        private static bool Contains(string value, string part)
        {
            return string.IsNullOrEmpty(part) || (value ?? string.Empty).IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
