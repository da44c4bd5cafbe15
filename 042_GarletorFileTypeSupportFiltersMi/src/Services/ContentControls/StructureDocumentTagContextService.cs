/*
 * Picks a context name for the current structured document tag from an ordered list of named
 * conditions supplied by StructureDocumentTagContextRules. The name of the first condition that
 * returns true is the result; an empty list or no true condition yields an empty string.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.ContentControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls
{
    internal class StructureDocumentTagContextService
    {
        private readonly StructureDocumentTagContextRules _contextRules;

        public StructureDocumentTagContextService(StructureDocumentTagContextRules contextRules)
        {
            _contextRules = contextRules;
        }

        public virtual string GetStructureDocumentTagContext()
        {
            IEnumerable<Tuple<string, Func<bool>>> rules = _contextRules.GetContextRulesList();
            return ProcessRules(rules);
        }

        private string ProcessRules(IEnumerable<Tuple<string, Func<bool>>> rules)
        {
            foreach (Tuple<string, Func<bool>> rule in rules)
            {
                bool success = ProcessRule(rule);
                // Evaluation stops at the first true condition, so later conditions are never
                // invoked and list order sets priority.
                if (success) return rule.Item1;
            }

            return string.Empty;
        }

        private bool ProcessRule(Tuple<string, Func<bool>> rule)
        {
            Func<bool> testCondition = rule.Item2;
            // Conditions are invoked fresh on every call; no result is cached.
            return testCondition();
        }
    }
}
