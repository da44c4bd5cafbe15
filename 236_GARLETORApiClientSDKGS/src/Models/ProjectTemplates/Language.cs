using System;
using System.Collections.Generic;

namespace GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates
{
    /// <summary>
    /// A language by code and name.
    /// </summary>
    public class Language
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
