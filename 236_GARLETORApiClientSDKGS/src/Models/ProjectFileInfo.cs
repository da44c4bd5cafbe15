/*
 * Metadata for one project file: id, name, path, role, filter definition and an array of
 * LanguageFileInfo entries.
 */
using System;

namespace GARLETOR.ApiClientSDK.GS.Models
{
    public class ProjectFileInfo
    {
        public Guid ProjectFileId { get; set; }

        public string Name { get; set; }

        public string Path { get; set; }


        public ProjectFileRole Role { get; set; }

        public string FilterDefinition { get; set; }

        public LanguageFileInfo[] NewLanguageFileInfo { get; set; }
    }
}
