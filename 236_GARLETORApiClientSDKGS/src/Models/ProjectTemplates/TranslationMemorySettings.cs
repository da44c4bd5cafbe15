using System;
using System.Collections.Generic;

namespace GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates
{
    /// <summary>
    /// A translation memory of a project template sent to the server.
    /// </summary>
    public class TranslationMemorySettings
    {
        public Guid Id { get; set; }
        public bool OverrideParent { get; set; }
        public string Scope { get; set; }
        public string Uri { get; set; }
    }
}
