/*
 * Describes one language file by id and language code, together with its merge state, analysis
 * statistics, an array of new file versions and the ids of its child language files.
 */
using System;

namespace GARLETOR.ApiClientSDK.GS.Models
{
    public class LanguageFileInfo
    {
        public Guid LanguageFileId { get; set; }

        public string LanguageCode { get; set; }

        public MergeState MergeState { get; set; }

        public AnalysisStatistics AnalysisStatistics { get; set; }

        public FileVersionInfo[] NewFileVersions { get; set; }

        public Guid[] ChildLanguageFileIds { get; set; }
    }
}
