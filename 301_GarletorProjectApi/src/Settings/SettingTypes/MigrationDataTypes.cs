/*
 * Data contracts recording how identifiers map from old to new: IdAssociation pairs an old and a
 * new Guid with an association type, and MigrationData groups one project association, a list of
 * file associations and a customer.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Garletor.Core.Settings;

namespace Garletor.ProjectApi.Settings.SettingTypes
{
    [DataContract(Namespace = "http://www.garletor.com/projectapi", Name = "IdAssociation")]
    public class IdAssociation : IExtensibleDataObject
    {
        [DataMember(Name = "OldId")]
        public Guid OldId { get; set; }

        [DataMember(Name = "NewId")]
        public Guid NewId { get; set; }

        [DataMember(Name = "AssociationType")]
        public IdAssociationType AssociationType { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }

    /// <summary>
    /// Unlike IdAssociation, this type keeps no extension data, so elements it does not declare are
    /// lost when it is read and written back.
    /// </summary>
    [DataContract(Namespace = "http://www.garletor.com/projectapi", Name = "MigrationData")]
    public class MigrationData
    {
        /// <summary>
        /// The element name ProjectIdAssociation is what the serialized form uses, so renaming the
        /// property is harmless, but changing the element name breaks reading existing data.
        /// </summary>
        [DataMember(Name = "ProjectIdAssociation")]
        public IdAssociation ProjectIdAssoication { get; set; }

        [DataMember(Name = "FileIdAssociations")]
        public List<IdAssociation> FileIdAssociations { get; set; }

        [DataMember(Name = "PackageProjectCustomer")]
        public Customer PackageProjectCustomer { get; set; }
    }
}
