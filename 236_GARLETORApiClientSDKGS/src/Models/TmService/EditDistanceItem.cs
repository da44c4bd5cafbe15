/*
 * One edit distance entry with a double cost, operation and resolution strings, and integer
 * source, target and move values.
 */
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class EditDistanceItem
    {
        public double Costs { get; set; }
        public int MoveSourceTarget { get; set; }
        public int MoveTargetSource { get; set; }
        public string Operation { get; set; }
        public string Resolution { get; set; }
        public int Source { get; set; }
        public int Target { get; set; }
    }
}
