/*
 * Holds a length value, a score value and a unit key as XML attributes, with defaults of 1000, 10
 * and an empty unit key.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.Profiles.Core
{
    public class Threshold : IExtensibleDataObject
    {
        /// <summary>
        /// The XML attribute name is spelled differently from the property, so files store and read
        /// this value under LenghtValue.
        /// </summary>
        [XmlAttribute("LenghtValue")]
        public int LengthValue { get; set; }

        [XmlAttribute("ScoreValue")]
        public int ScoreValue { get; set; }

        [XmlAttribute("UnitKey")]
        public string UnitKey { get; set; }

        public Threshold()
        {
            this.LengthValue = 1000;
            this.ScoreValue = 10;
            this.UnitKey = string.Empty;
        }

        #region IExtensibleDataObject Members

        public ExtensionDataObject ExtensionData { get; set; }

        #endregion
    }
}
