using System;
using System.Collections.Generic;

namespace GARLETOR.ApiClientSDK.GS.Models.CustomAttributes
{
    /// <summary>
    /// A page of custom field definitions; Count is the total.
    /// </summary>
    public class DefinitionsList
    {
        public List<Definition> Items { get; set; }
        public int Count { get; set; }
    }
}
