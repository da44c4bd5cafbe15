using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using Garletor.Core.Globalization;

namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// Retrofit file mapping item
    /// </summary>
    [DataContract]
    public class RetrofitFileMappingItem : IFileMappingItem
    {
        /// <summary>
        /// Project Guid
        /// </summary>
        [DataMember]
        public Guid Guid { get; set; }

        /// <summary>
        /// Full path of review file
        /// </summary>
        [DataMember]
        public string ReviewFileFullPath { get; set; }

        /// <summary>
        /// Full path of target sdlxliff file
        /// </summary>
        [DataMember]
        public string XliffFilePath { get; set; }

        /// <summary>
        /// Target language of target sdlxliff file
        /// </summary>
        /// <summary>
        /// Not kept in the settings' XML, which cannot hold a language (the retrofit task does not read it).
        /// </summary>
        [DataMember]
        [XmlIgnore]
        public Language Language { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <summary>
        /// For the settings, which read the item back from XML.
        /// </summary>
        public RetrofitFileMappingItem()
        {
        }

        public RetrofitFileMappingItem(string xliffFilePath, Guid projectGuid, string nativeReviewFileFullPath)
        {
            // Language is not set here and stays null until assigned, so code reading a freshly
            // built item must allow for a missing target language. The project Guid and review
            // path are stored as passed, without checks for empty values.
            XliffFilePath = xliffFilePath;
            Guid = projectGuid;
            ReviewFileFullPath = nativeReviewFileFullPath;
        }
    }
}
