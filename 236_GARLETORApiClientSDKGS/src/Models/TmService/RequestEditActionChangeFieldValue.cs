/*
 * Edit action that changes a field's value; Mode is written as its enum name, and Type always
 * returns "ChangeFieldValue" and is serialized with the other properties.
 */
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class RequestEditActionChangeFieldValue : IRequestEditAction
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public RestMode Mode { get; set; }

        public RequestField Field { get; set; }

        public string Type
        {
            get { return "ChangeFieldValue"; }
        }
    }
}
