using System;
using System.Collections.Generic;

namespace GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates
{
    /// <summary>
    /// Settings of the project translation memory task of a template.
    /// </summary>
    public class ProjectTranslationMemoryTaskSettings
    {
    }
}
