/*
 * Holds one data-contract record that pairs an XLIFF file path with its bilingual review file
 * path, tagged with a GUID and a language.
 */
using System;
using System.Runtime.Serialization;
using Garletor.Core.Globalization;

namespace Garletor.Core.Package.Settings
{
    /// <summary>
    /// Maps an XLIFF file to its bilingual review file
    /// </summary>
    [DataContract]
    public class ExternalReviewMappingItem
    {
        [DataMember]
        public Guid Guid { get; set; }

        [DataMember]
        public string BilingualReviewFileFullPath { get; set; }

        [DataMember]
        public string XliffFilePath { get; set; }

        [DataMember]
        public Language Language { get; set; }

        /// <summary>
        /// The Guid property takes the project GUID passed here. Language is not set by this
        /// constructor and stays null until it is assigned.
        /// </summary>
        public ExternalReviewMappingItem(string xliffFilePath, Guid projectGuid, string bilingualReviewFilePath)
        {
            XliffFilePath = xliffFilePath;
            Guid = projectGuid;
            BilingualReviewFileFullPath = bilingualReviewFilePath;
        }
    }
}
