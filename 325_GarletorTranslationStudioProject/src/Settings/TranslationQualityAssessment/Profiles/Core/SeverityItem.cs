/*
 * One severity of a profile file, written as XML attributes. TQAProcessor copies it to and from
 * AssessmentSeverityConfigurationItem, with Order matching OrderInList.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.Profiles.Core
{
    /// <summary>
    /// Severity stored in the profile. Its Id is what ScoreItem.SeverityId refers to.
    /// </summary>
    public class SeverityItem : IExtensibleDataObject
    {
        [XmlAttribute("Id")]
        public Guid Id { get; set; }

        [XmlAttribute("Name")]
        public string Name { get; set; }

        [XmlAttribute("Type")]
        public string Type { get; set; }

        [XmlAttribute("Score")]
        public int Score { get; set; }

        [XmlAttribute("Order")]
        public int Order { get; set; }

        /// <summary>
        /// XmlSerializer creates the object through this constructor before reading, so any
        /// attribute missing from a file keeps the value set here. As a result, Name and Type are
        /// not null after loading.
        /// </summary>
        public SeverityItem()
        {
            this.Id = new Guid();
            this.Name = string.Empty;
            this.Type = string.Empty;
        }

        #region IExtensibleDataObject Members

        public ExtensionDataObject ExtensionData { get; set; }

        #endregion
    }
}
