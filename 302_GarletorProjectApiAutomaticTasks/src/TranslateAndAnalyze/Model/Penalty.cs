/*
 * Pairs a penalty type with an integer value. StringEnumConverter makes Newtonsoft.Json write Type
 * as the enum member's name rather than its number.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Model
{
    public class Penalty
    {
        public Penalty(PenaltyType penaltyType, int value)
        {
            Type = penaltyType;
            Value = value;
        }

        [JsonConverter(typeof(StringEnumConverter))]
        public PenaltyType Type { get; set; }

        public int Value { get; set; }
    }
}
