/*
 * Holds a single document type name, written as a Name attribute, with an ExtensionData slot that
 * DataContractSerializer can fill with members it does not map.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.Profiles.Core
{
    public class DocumentTypeItem : IExtensibleDataObject
    {
        [XmlAttribute("Name")]
        public string Name { get; set; }

        public DocumentTypeItem()
        {
            this.Name = string.Empty;
        }

        #region IExtensibleDataObject Members

        public ExtensionDataObject ExtensionData { get; set; }

        #endregion
    }
}
