/*
 * Language resource holding a list of strings; the converter builds it for Variables,
 * Abbreviations and OrdinalFollowers.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models
{
    public class WordListModel : LanguageResourceModel
    {
        public List<string> Items { get; set; }
    }
}
