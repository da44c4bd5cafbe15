/*
 * Builds a list of named rules, one for each WordprocessingML element name in a fixed set such as
 * w:body or w:hdr. Each rule reports whether the current entity scope has an enclosing scope of
 * that name. The list is built on the first request and cached. Each rule captures the scope
 * context and reads it only when the rule is invoked, so the answer reflects the scope state at
 * that moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls
{
    internal class StructureDocumentTagContextRules
    {
        private readonly EntityScopeContext _entityScopeContext;
        private IEnumerable<Tuple<string, Func<bool>>> _contextRules;

        public StructureDocumentTagContextRules(EntityScopeContext entityScopeContext)
        {
            _entityScopeContext = entityScopeContext;
        }

        public virtual IEnumerable<Tuple<string, Func<bool>>> GetContextRulesList()
        {
            var contextRulesMappings = GetContextRulesMappings();
            // The mapping list is rebuilt on every call but used only on the first. ToList makes
            // the rules concrete, so later calls return the same tuple instances.
            return _contextRules ?? (_contextRules = contextRulesMappings.Select(CreateStructureDocumentTagContextRule).ToList());
        }

        private IEnumerable<string> GetContextRulesMappings()
        {
            var structureDocumentTagContextRuleMappings =
                new List<string>
                    {
                        "w:pict", "mc:AlternateContent", "w:hdr", "w:ftr", "w:body", "w:endnote", "w:footnote"
                    };
            return structureDocumentTagContextRuleMappings;
        }

        private Tuple<string, Func<bool>> CreateStructureDocumentTagContextRule(string context)
        {
            // The lambda captures the element name and the scope context, not a result, so the
            // check is repeated on each invocation.
            Func<bool> rule = () => _entityScopeContext.PreviousScope(context) != null;
            return new Tuple<string, Func<bool>>(context, rule);
        }
    }
}
