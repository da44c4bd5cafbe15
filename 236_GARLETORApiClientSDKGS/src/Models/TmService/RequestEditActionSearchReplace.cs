/*
 * Search and replace edit action with search and replacement patterns, a pattern type written as
 * its enum name, case and target flags, and Type fixed to "SearchReplace".
 */
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class RequestEditActionSearchReplace : IRequestEditAction
    {
        public bool ApplyToTarget { get; set; }

        public string SearchPattern { get; set; }

        public string ReplacementPattern { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public RestPatternType PatternType { get; set; }

        public bool IgnoreCase { get; set; }


        public string Type
        {
            get { return "SearchReplace"; }
        }
    }
}
