/*
 * Options for a translation request, serialized with Json.NET; every property is nullable, so an
 * option that is not set stays null, and the three enum properties are written as member names
 * rather than numbers through StringEnumConverter.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;

namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Model
{
    public class TranslationOptions
    {
        public int? MinimumScore { get; set; }

        public List<Penalty> Penalties { get; set; }

        public List<Filter> Filters { get; set; }

        /// <summary>
        /// For example, OverwriteIfBetter is written as the string "OverwriteIfBetter" rather than
        /// 1.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public TranslationOverwriteMode? TranslationOverwriteMode { get; set; }

        public bool? ConfirmExactMatches { get; set; }

        public bool? LockExactMatches { get; set; }

        public bool? ConfirmContextMatches { get; set; }

        public bool? LockContextMatches { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public NoMatchAction? NoMatchAction { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public Recognizers? DisabledRecognizers { get; set; }
    }
}
