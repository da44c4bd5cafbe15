/*
 * Data contracts for document types: an item holding only a name, plus a list type written as
 * DocumentTypes with one DocumentType element per entry.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Garletor.ProjectApi.Settings.SettingTypes
{
    [DataContract(Namespace = "http://www.garletor.com/projectapi", Name = "DocumentType")]
    public sealed class DocumentTypeConfigurationItem : IExtensibleDataObject
    {
        [DataMember(Name = "Name")]
        public string Name { get; set; }

        #region IExtensibleDataObject Members
        /// <summary>
        /// Keeps elements this contract does not declare so they are written back unchanged.
        /// </summary>
        public ExtensionDataObject ExtensionData { get; set; }
        #endregion
    }

    [CollectionDataContract(Namespace = "http://www.garletor.com/projectapi", Name = "DocumentTypes", ItemName = "DocumentType")]
    public class DocumentTypeConfigurationList : List<DocumentTypeConfigurationItem>
    {
    }
}
