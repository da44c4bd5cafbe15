/*
 * Holds a termbase definition's attribute fields, read from the JSON key "fields".
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.TerminologyProvider.Integration.Terminology;

public class TermbaseTemplate
{
    [JsonProperty("fields")]
    public List<TermbaseAttribute> Fields;
}
