/*
 * A data contract that carries only a document type's name.
 */
using System.Runtime.Serialization;

namespace Garletor.Core.Package.Settings.SettingTypes
{
    /// <summary>
    /// A document type, by name.
    /// </summary>
    [DataContract(Namespace = "http://www.garletor.com/projectapi", Name = "DocumentType")]
    public sealed class DocumentTypeConfigurationItem : IExtensibleDataObject
    {
        [DataMember(Name = "Name")]
        public string Name { get; set; }

        /// <summary>
        /// Holds members read from the XML that this contract does not declare, so writing the
        /// object again keeps them.
        /// </summary>
        public ExtensionDataObject ExtensionData { get; set; }
    }
}
