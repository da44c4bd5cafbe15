using System;
using System.Collections.Generic;

namespace Garletor.TmService.Sdk.Model
{
    /// <summary>
    /// A named set of field definitions that translation memories of an owner share (or one
    /// memory's own, when it is memory specific).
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
