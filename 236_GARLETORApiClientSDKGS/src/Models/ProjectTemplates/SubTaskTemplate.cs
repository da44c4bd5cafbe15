using System;
using System.Collections.Generic;

namespace GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates
{
    /// <summary>
    /// A task template a project template runs.
    /// </summary>
    public class SubTaskTemplate
    {
        public string TaskTemplateIdField { get; set; }
    }
}
