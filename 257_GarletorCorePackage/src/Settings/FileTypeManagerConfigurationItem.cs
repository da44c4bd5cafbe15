/*
 * Describes one file type definition entry for data-contract serialization: its id, its enabled,
 * hidden and removed flags, and a profile. Unknown XML elements are kept in ExtensionData, so they
 * survive a read-and-write round trip.
 */
using System.Runtime.Serialization;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.Core.Package.Settings
{
    [DataContract(Namespace = "http://www.garletor.com/projectapi", Name = "FileTypeManagerConfigurationItem")]
    public sealed class FileTypeManagerConfigurationItem : IExtensibleDataObject
    {
        public FileTypeManagerConfigurationItem()
        {
            Removed = false;
        }

        public FileTypeManagerConfigurationItem(string fileTypeDefinitionId, bool enabled, bool hidden, bool removed,
            FileTypeProfile profile)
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

        /// <summary>
        /// EmitDefaultValue = false leaves out the element when the flag is false, so a missing
        /// element reads back as false.
        /// </summary>
        [DataMember(Name = "Enabled", EmitDefaultValue = false)]
        public bool Enabled { get; set; }

        [DataMember(Name = "Hidden", EmitDefaultValue = false)]
        public bool Hidden { get; set; }

        /// <summary>
        /// Removed is always written, even when false. Its explicit Order places it after the
        /// members that have no order.
        /// </summary>
        [DataMember(Order = 2)]
        public bool Removed { get; set; }

        [DataMember(Name = "Profile", EmitDefaultValue = false)]
        public FileTypeProfile Profile { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }
}
