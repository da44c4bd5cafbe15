/*
 * Edit action for tag deletion, with the DeleteTagsAction option written as its enum name and a
 * constant Type.
 */
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class RequestEditActionDeleteTags : IRequestEditAction
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public DeleteTagsAction DeleteTagsAction { get; set; }

        public string Type
        {
            get { return "DeleteTags"; }
        }
    }
}
