using System;
using System.Collections.Generic;

namespace GARLETOR.ApiClientSDK.GS.Models.CustomAttributes
{
    /// <summary>
    /// The value of a custom field on a resource.
    /// </summary>
    public class CustomField
    {
        public Guid Id { get; set; }
        public Guid PropertyDefinitionId { get; set; }
        public Guid ResourceId { get; set; }
        public string Value { get; set; }
    }
}
