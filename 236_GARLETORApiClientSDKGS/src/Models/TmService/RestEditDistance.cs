/*
 * Edit distance result: the distance, its list of items, a score, and the number of objects on the
 * source side and on the target side.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    using System.Collections.Generic;

    public class RestEditDistance
    {
        public double Distance { get; set; }
        public List<EditDistanceItem> Items { get; set; }
        public double Score { get; set; }
        public int SourceObjectCount { get; set; }
        public int TargetObjectCount { get; set; }
    }
}
