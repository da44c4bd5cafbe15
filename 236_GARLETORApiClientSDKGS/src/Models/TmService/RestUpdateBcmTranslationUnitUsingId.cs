/*
 * Request body that pairs a Document with a bool array Mask and carries no JSON attributes.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Garletor.Core.Bcm.BcmModel;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class RestUpdateBcmTranslationUnitUsingId
    {
        public Document Document { get; set; }

        public bool[] Mask { get; set; }
    }
}
