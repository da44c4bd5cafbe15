/*
 * Describes one selectable translation engine: its identity, its location, its language processing
 * rule, its language pairs and the Resource list that TranslationEnginesViewModel.Save copies into
 * the wizard data.
 */
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.SourceTargetPair;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources.Model
{
    public class TranslationEngine
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Location { get; set; }
        public string LanguageProcessingRuleId { get; set; }
        public string LanguageProcessingRuleName { get; set; }
        public ICollection<Languages> Languages { get; set; }
        public ICollection<Resource> Resources { get; set; }
    }
}
