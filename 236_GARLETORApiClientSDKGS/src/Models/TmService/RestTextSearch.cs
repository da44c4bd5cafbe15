/*
 * Request for a text search: the text plus the search settings.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class RestTextSearch
    {
        public string SearchText { get; set; }

        public RestSearchSettings Settings { get; set; }
    }
}
