/*
 * One entry of a background task's Details list: a key, its status, detail strings and untyped
 * statistics.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    using System.Collections.Generic;

    public class RestBackgroundTaskStatusInfo
    {
        public string Key { get; set; }
        public string Status { get; set; }
        public List<string> Details { get; set; }
        public object Statistics { get; set; }
    }
}
