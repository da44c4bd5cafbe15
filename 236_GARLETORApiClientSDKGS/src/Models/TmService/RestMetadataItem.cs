using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// One metadata entry. Value holds whatever CLR type the converter chose.
    /// </summary>
    public class RestMetadataItem
    {
        public string Key { get; set; }
        public object Value { get; set; }
    }
}
