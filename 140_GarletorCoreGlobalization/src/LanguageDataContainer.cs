/*
 * JSON root object holding the complete list of language records.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.Core.Globalization
{
    public class LanguageDataContainer
    {
        [JsonProperty(Order = 2)]
        public IList<LanguageData> AllLanguages;
    }
}
