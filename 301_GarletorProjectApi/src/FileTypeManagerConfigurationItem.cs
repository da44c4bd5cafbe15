/*
 * Data-contract record of one file type definition's settings in a file type manager
 * configuration, serialized through FileTypeManagerConfigurationList. ExtensionData holds unknown
 * elements, so a round trip through this type does not drop them.
 */
using System.Runtime.Serialization;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.ProjectApi
{
    [DataContract(Namespace = "http://www.garletor.com/projectapi", Name = "FileTypeManagerConfigurationItem")]
    public sealed class FileTypeManagerConfigurationItem : IExtensibleDataObject
    {
        public FileTypeManagerConfigurationItem()
        {
            // Removed starts false for items built without arguments; the full constructor then
            // overwrites it.
            Removed = false;
        }

        public FileTypeManagerConfigurationItem(string fileTypeDefinitionId, bool enabled, bool hidden, bool removed, FileTypeProfile profile)
            : this()
        {
            FileTypeDefinitionId = fileTypeDefinitionId;
            Enabled = enabled;
            Hidden = hidden;
            Removed = removed;
            Profile = profile;
        }

        [DataMember(Name = "FileTypeDefinitionId")]
        public string FileTypeDefinitionId { get; set; }

        [DataMember(Name = "Enabled")]
        public bool Enabled { get; set; }

        /// <summary>
        /// EmitDefaultValue false omits Hidden from the XML when it is false, and Profile when it
        /// is null.
        /// </summary>
        [DataMember(Name = "Hidden", EmitDefaultValue = false)]
        public bool Hidden { get; set; }

        /// <summary>
        /// With Order 2 and no explicit name, this member is written as Removed after the members
        /// that have no order.
        /// </summary>
        [DataMember(Order = 2)]
        public bool Removed { get; set; }

        [DataMember(Name = "Profile", EmitDefaultValue = false)]
        public FileTypeProfile Profile { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }
}
