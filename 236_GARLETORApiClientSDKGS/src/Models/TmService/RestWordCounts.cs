/*
 * Integer counts returned for a text. They are non-nullable, so any count missing from the JSON
 * stays 0 after deserialization.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class RestWordCounts
    {
        public int Segments { get; set; }

        public int Words { get; set; }

        public int Characters { get; set; }

        public int Placeables { get; set; }

        public int Tags { get; set; }
    }
}
