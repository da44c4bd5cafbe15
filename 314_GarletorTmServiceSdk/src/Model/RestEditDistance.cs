/*
 * Carries an edit-distance result: the overall distance and score, the source and target object
 * counts, and a list of items. Each item gives an operation name, its cost, a resolution, source
 * and target values and two move values.
 */
using System.Collections.Generic;

namespace Garletor.TmService.Sdk.Model
{
    public class RestEditDistance
    {
        public double Distance { get; set; }
        public List<EditDistanceItem> Items { get; set; }
        public double Score { get; set; }
        public int SourceObjectCount { get; set; }
        public int TargetObjectCount { get; set; }
    }

    public class EditDistanceItem
    {
        public double Costs { get; set; }
        public int MoveSourceTarget { get; set; }
        public int MoveTargetSource { get; set; }
        public string  Operation { get; set; }
        public string  Resolution { get; set; }
        public int Source { get; set; }
        public int Target { get; set; }
    }
}
