using System;
using System.Runtime.Serialization;

namespace Garletor.ProjectApi.Server.Model
{
    /// <summary>
    /// An array of child ids goes with MergeState, so for a merged or split file it links the
    /// related language files by id.
    /// </summary>
    [DataContract(Name = "LanguageFileInfo", IsReference = true)]
    public class LanguageFileInfo
    {
        /// <summary>
        /// Whether this language file information is to create a language file, to update, or to add file
        /// versions only.
        /// </summary>
        [DataMember]
        public LanguageFileAction Action { get; set; }

        /// <summary>
        /// LanguageFileId
        /// </summary>
        [DataMember]
        public Guid LanguageFileId { get; set; }

        /// <summary>
        /// see <see cref="Garletor.ProjectApi.LanguageFile.Language"/>
        /// </summary>
        [DataMember]
        public string LanguageCode { get; set; }

        /// <summary>
        /// see <see cref="Garletor.ProjectApi.LanguageFile.MergeState"/>
        /// </summary>
        [DataMember]
        public MergeState MergeState { get; set; }

        /// <summary>
        /// see <see cref="Garletor.ProjectApi.LanguageFile.AnalysisStatistics"/>
        /// </summary>
        [DataMember]
        public AnalysisStatistics AnalysisStatistics { get; set; }

        /// <summary>
        /// List of file versions associated with this language file.
        /// </summary>
        [DataMember]
        public FileVersionInfo[] NewFileVersions { get; set; }

        /// <summary>
        /// May be null when the sender leaves it out; readers should treat null and empty alike.
        /// </summary>
        [DataMember]
        public Guid[] ChildLanguageFileIds{get;set;}
    }
}
