/*
 * List of edit actions with a filter and a continuation mode written as its enum name. Each action
 * is written with the properties of its runtime type, including its Type string.
 */
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class RequestEditScript
    {
        public List<IRequestEditAction> Actions { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public RestContinuation Continuation { get; set; }

        public RestFilterExpression Filter { get; set; }
    }
}
