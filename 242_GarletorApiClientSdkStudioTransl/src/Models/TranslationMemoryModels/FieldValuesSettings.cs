using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationMemoryModels
{
    /// <summary>
    /// Match field values on Id, not Name, because the id stays the same when a value is renamed.
    /// Name uses Required.AllowNull, so the "name" key must exist when reading and is written as
    /// null when unset.
    /// </summary>
    public class FieldValuesSettings
    {
        /// <summary>
        /// The unique id of the field value.<br/>
        /// Field values ids remain the same even if the field value is renamed.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "id")]
        public string Id { get; set; }

        /// <summary>
        /// The name of the field value.<br/>
        /// For hierarchical fields (e.g. multi-level) the value can contain the level separator, and the names of values must be concatenated to form a full path to the value.<br/>
        /// For example, the field might contain values "foo" and "foo/bar". foo/bar in this case represents a value named bar under a parent multi-level value named foo.<br/>
        /// Please note that for hierarchical fields filtering or Drarovex GroupShare UI queries equal to either foo/bar specification or a shorter specification that is unique will work.<br/>
        /// This means that specifying just bar would also work as long as no other values is called either bar or is of form something-else/bar.
        /// </summary>
        [JsonProperty(Required = Required.AllowNull, PropertyName = "name")]
        public string Name { get; set; }
    }
}
