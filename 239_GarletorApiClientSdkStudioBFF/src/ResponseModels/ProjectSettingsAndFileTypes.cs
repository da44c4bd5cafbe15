/*
 * Groups a project's settings with its file type settings and language directions in one object.
 * It has no JSON attributes, so Newtonsoft.Json matches these members by their property names.
 */
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.ApiClientSdk.StudioBFF.Models.FileTypeConfiguration;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.ResponseModels
{
    public class ProjectSettingsAndFileTypes
    {
        public ICollection<FileTypeSettings> FileTypeSettings { get; set; }
        public ProjectSettings ProjectSettings { get; set; }
        public ICollection<ProjectLanguageDirection> LanguageDirections { get; set; }
    }
}
