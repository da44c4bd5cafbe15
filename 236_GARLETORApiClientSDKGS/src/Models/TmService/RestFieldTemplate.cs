using System;
using System.Collections.Generic;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// A named set of fields that translation memories can share.
    /// </summary>
    public class RestFieldTemplate
    {
        public Guid FieldTemplateId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string OwnerId { get; set; }
        public string Location { get; set; }
        public List<RestField> Fields { get; set; }
        public bool IsTmSpecific { get; set; }
    }
}
