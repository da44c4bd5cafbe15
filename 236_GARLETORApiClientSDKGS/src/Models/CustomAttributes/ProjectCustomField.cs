using System;
using System.Collections.Generic;

namespace GARLETOR.ApiClientSDK.GS.Models.CustomAttributes
{
    /// <summary>
    /// The value of a custom field on a project, with its definition.
    /// </summary>
    public class ProjectCustomField
    {
        public Guid Id { get; set; }
        public Definition PropertyDefinition { get; set; }
        public Guid PropertyDefinitionId { get; set; }
        public Guid ResourceId { get; set; }
        public string Value { get; set; }
    }
}
