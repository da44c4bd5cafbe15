/*
 * Binds the shared affix-rule handling to the EDPrefixRules collection, so each rule appended
 * inside it goes to the PrefixRules list of the element definition that was current when the
 * collection began.
 */
using System.Collections.Generic;
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.ElementDefinitions;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.ElementDefinitions
{
    internal class EdPrefixRulesDispatchRoute: AbstractEdAffixRulesDispatchRoute
    {
        protected override string RuleEntityName => "EDPrefixRules";

        public EdPrefixRulesDispatchRoute(IComponentContext diContainer): base(diContainer)
        {
        }

        protected override List<ContextFormatRule> SelectCorrespondingList(ElementDef elementDef)
        {
            return elementDef.PrefixRules;
        }
    }
}
