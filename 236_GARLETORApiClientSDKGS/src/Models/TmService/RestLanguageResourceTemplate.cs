using System;
using System.Collections.Generic;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// A named set of language resources (variables, abbreviations, segmentation rules and the like)
    /// that translation memories can share.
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
        public string Recognizers { get; set; }
        public string WordCountFlags { get; set; }
    }
}
