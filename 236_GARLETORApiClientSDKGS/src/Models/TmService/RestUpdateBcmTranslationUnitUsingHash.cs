using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Garletor.Core.Bcm.BcmModel;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// Inherits Document and Mask, so a hash-based update carries those plus its Settings.
    /// </summary>
    public class RestUpdateBcmTranslationUnitUsingHash : RestUpdateBcmTranslationUnitUsingId
    {
        public RestUpdateSettings Settings { get; set; }
    }
}
