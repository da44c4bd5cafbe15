/*
 * Stores one score value keyed by a category id and a severity id, all three as XML attributes;
 * nothing here checks that the ids match any category or severity.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.Profiles.Core
{
    public class ScoreItem : IExtensibleDataObject
    {
        [XmlAttribute("CategoryId")]
        public Guid CategoryId { get; set; }

        [XmlAttribute("ScoreValue")]
        public int ScoreValue { get; set; }

        [XmlAttribute("SeverityId")]
        public Guid SeverityId { get; set; }

        /// <summary>
        /// The score starts at zero and both ids start equal.
        /// </summary>
        public ScoreItem()
        {
            this.CategoryId = new Guid();
            this.ScoreValue = 0;
            this.SeverityId = new Guid();
        }

        #region IExtensibleDataObject Members

        public ExtensionDataObject ExtensionData { get; set; }
        #endregion
    }
}
