using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class TuContext
    {
        /// <summary>
        /// Kept as long because these context values need more range than int.
        /// </summary>
        public long LeftSource { get; set; }
        public long LeftTarget { get; set; }
    }
}
