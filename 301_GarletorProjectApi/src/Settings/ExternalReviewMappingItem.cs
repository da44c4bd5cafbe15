using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// All four properties are data members, so renaming one changes the stored name and breaks
    /// reading saved data.
    /// </summary>
    [DataContract]
    public class ExternalReviewMappingItem:IFileMappingItem
    {
        [DataMember]
        public Guid Guid{ get; set; }

        [DataMember]
        public string XliffFilePath { get; set; }

        /// <summary>
        /// Not kept in the settings' XML, which cannot hold a language (the import from review does not read it).
        /// </summary>
        [DataMember]
        [XmlIgnore]
        public Language Language { get; set; }

        [DataMember]
        public string ReviewFileFullPath { get; set; }
    }
}
