/*
 * Describes an edit script that pairs a list of edit actions with a continuation mode and a
 * filter. Each action class derives from the empty IRequestEditAction base and exposes a fixed
 * type string that Json.NET writes next to the action's settings, so the receiver can tell which
 * kind each list entry is. Enum settings are written by name through StringEnumConverter.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.JsonPatch;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.TmService.Sdk.Model
{
    public class IRequestEditAction
    {
    }

    public class RequestEditActionSearchReplace : IRequestEditAction
    {
        /// <summary>
        /// This property is get-only, so it is written to JSON but never set on read. Each action
        /// class has its own constant.
        /// </summary>
        public string type => "SearchReplace";
        public bool ApplyToTarget { get; set; }
        public string SearchPattern { get; set; }
        public string ReplacementPattern { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public RestPatternType PatternType { get; set; }
        public bool IgnoreCase { get; set; }

    }

    public class RequestEditActionDeleteFieldValue : IRequestEditAction
    {
        public string type => "DeleteFieldValue";
        /// <summary>
        /// Names the fields whose values this action removes.
        /// </summary>
        public List<string> FieldNames { get; set; }
    }

    public class RequestEditActionDeleteAllFieldValues : IRequestEditAction
    {
        public string type => "DeleteAllFieldValues";
        public bool DeleteSystemFields { get; set; }
    }

    public class RequestEditActionChangeFieldValue : IRequestEditAction
    {
        public string type => "ChangeFieldValue";
        [JsonConverter(typeof(StringEnumConverter))]
        public RestMode Mode { get; set; }
        public RequestField Field { get; set; }
    }

    public class RequestEditActionRenameField : IRequestEditAction
    {
        public string type => "RenameField";
        public string FromName { get; set; }
        public string ToName { get; set; }
        public Dictionary<string, string> PicklistValueMap { get; set; }
    }

    public class RequestEditActionDeleteTags : IRequestEditAction
    {
        public string type => "DeleteTags";

        [JsonConverter(typeof(StringEnumConverter))]
        public DeleteTagsAction DeleteTagsAction { get; set; }
    }

    public class RequestEditScript
    {
        /// <summary>
        /// The list is declared as the base type, but Json.NET writes each element by its runtime
        /// type, so the subclass properties and type strings appear in the JSON.
        /// </summary>
        public List<IRequestEditAction> Actions { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public RestContinuation Continuation { get; set; }
        public RestFilterExpression Filter { get; set; }
    }
}
