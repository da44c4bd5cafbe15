using System;
using System.Collections.Generic;

namespace Garletor.TmService.Sdk.Model
{
    /// <summary>
    /// A named set of language resources that translation memories of an owner share (or one
    /// memory's own, when it is memory specific).
    /// </summary>
    public class RestLanguageResourceTemplate
    {
        public Guid LanguageResourceTemplateId { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string OwnerId { get; set; }

        public string Location { get; set; }

        public List<RestLanguageResource> LanguageResources { get; set; }

        public bool IsTmSpecific { get; set; }
    }
}
