/*
 * A named, typed field with a list of string values.
 */
using System.Collections.Generic;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class RequestField
    {
        public string Name { get; set; }

        public string Type { get; set; }

        public List<string> Values { get; set; }
    }
}
