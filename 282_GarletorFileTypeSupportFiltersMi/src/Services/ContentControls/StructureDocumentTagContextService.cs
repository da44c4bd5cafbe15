/*
 * Picks a content control context name by evaluating an ordered list of name-and-predicate pairs
 * taken from the injected rules object. GetStructureDocumentTagContext fetches the list and
 * returns the name of the first pair whose predicate returns true, or an empty string when none
 * match.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.ContentControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.ContentControls
{
    internal class StructureDocumentTagContextService
    {
        #region Private members

        private readonly StructureDocumentTagContextRules _contextRules;

        #endregion

        #region Constructors

        public StructureDocumentTagContextService(StructureDocumentTagContextRules contextRules)
        {
            _contextRules = contextRules;
        }

        #endregion

        #region Public methods

        public virtual string GetStructureDocumentTagContext()
        {
            var rules = _contextRules.GetContextRulesList();

            return ProcessRules(rules);
        }

        #endregion

        #region Private methods

        private string ProcessRules(IEnumerable<Tuple<string, Func<bool>>> rules)
        {
            // The list order decides the result, because evaluation stops at the first match and
            // later predicates are never invoked.
            foreach (var rule in rules)
            {
                var result = ProcessRule(rule);
                if (result)
                {
                    return rule.Item1;
                }
            }

            return string.Empty;
        }

        private bool ProcessRule(Tuple<string, Func<bool>> rule)
        {
            var func = rule.Item2;
            return func.Invoke();
        }

        #endregion
    }
}
