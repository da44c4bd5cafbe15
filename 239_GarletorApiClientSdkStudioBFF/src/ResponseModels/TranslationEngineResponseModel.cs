/*
 * The full engine shape: the lite model's id, name and rule id, plus location and rule name, and
 * Languages entries of source and target lists, and Resource entries with their types, languages,
 * capability flags and penalty.
 */
using System.Collections.Generic;
using Garletor.ApiClientSdk.StudioBFF.Models;

namespace Garletor.ApiClientSdk.StudioBFF.ResponseModels
{
    public class TranslationEngineResponseModel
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
