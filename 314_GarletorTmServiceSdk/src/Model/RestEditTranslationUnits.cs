/*
 * Requests edits on translation units through an edit script and an update mode, with three
 * request forms built by inheritance. One form names an explicit list of TU identifiers, one uses
 * a filter, and one uses a filter plus a starting TU id and a count. UpdateMode is written as its
 * enum name.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Microsoft.AspNetCore.JsonPatch;
namespace Garletor.TmService.Sdk.Model
{
    public class RestEditTranslationUnits : RestEditTranslationUnitsBase
    {
        public List<RestTranslationUnitIdentifer> TranslationUnits { get; set; }
    }

    public class RestEditTranslationUnitsBase
    {
        public RequestEditScript EditScript { get; set; }

        /// <summary>
        /// Determines how notifications are emitted for affected translation units.
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public RestEditUpdateMode UpdateMode { get; set; }
    }

    public class RestEditTranslationUnitsWithFilter : RestEditTranslationUnitsBase
    {
        public RestFilterExpression Filter { get; set; }
    }

    public class RestEditTranslationUnitsIterated : RestEditTranslationUnitsWithFilter
    {
        public int StartTuId { get; set; }
        public int Count { get; set; }
    }

}
