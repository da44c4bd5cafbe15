/*
 * Deserialization target for a termbase as returned by the terminology service, including its
 * languages, field definitions, concept templates, permissions and any error.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Garletor.LanguageCloud.TerminologyProvider.Integration.Sharing;
using Garletor.LanguageCloud.TerminologyProvider.Model;

namespace Garletor.LanguageCloud.TerminologyProvider.Integration.Terminology;

public class TermbaseResponseV2
{
    [JsonProperty("id")]
    public string Id { get; set; }

    [JsonProperty("name")]
    public string Name { get; set; }

    [JsonProperty("description")]
    public string Description { get; set; }

    [JsonProperty("copyright")]
    public string Copyright { get; set; }

    [JsonProperty("languages")]
    public List<BasicLanguage> Languages { get; set; }

    /// <summary>
    /// NumberOfConcepts is a long, so a count missing from the JSON deserializes as 0.
    /// </summary>
    [JsonProperty("numberOfConcepts")]
    public long NumberOfConcepts { get; set; }

    [JsonProperty("definition")]
    public TermbaseTemplate Definition { get; set; }

    [JsonProperty("permissions")]
    [JsonConverter(typeof(TermbasePermissionsConverter))]
    public List<TermbasePermission> Permissions { get; set; }

    [JsonProperty("error")]
    public Error Error { get; set; }

    [JsonProperty("conceptTemplates")]
    public List<ConceptTemplate> ConceptTemplates { get; set; }
}
