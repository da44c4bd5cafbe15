/*
 * One lookup hit: the matched source term and its translations, read from the JSON keys "source"
 * and "translations".
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.TerminologyProvider.Integration.Terminology;

public class TermMatch
{
    [JsonProperty("source")]
    public SourceTerm Source { get; set; }

    [JsonProperty("translations")]
    public List<Term> Translations { get; set; }
}
