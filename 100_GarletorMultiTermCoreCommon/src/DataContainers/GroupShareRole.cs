/*
 * Carries a server role's Guid and name as a WCF data contract in the multitermserver namespace;
 * only Name and Id are marked as serialized members.
 */
using System;
using System.Runtime.Serialization;

namespace Garletor.MultiTerm.Core.Common.DataContainers
{
    [DataContract(Name = "GroupShareRole", Namespace = "http://garletor.com/multitermserver/2010")]
    public class GroupShareRole : IExtensibleDataObject
    {
        private string _name;
        private Guid _id;
        private ExtensionDataObject _extensionDataObject;

        public GroupShareRole(Guid id, string name)
        {
            _name = name;
            _id = id;
        }

        [DataMember]
        public string Name { get { return _name; } set { _name = value; } }

        [DataMember]
        public Guid Id { get { return _id; } set { _id = value; } }

        /// <summary>
        /// Holds members the serializer read but this contract does not declare, so they are
        /// written back out when the object is serialized again.
        /// </summary>
        public ExtensionDataObject ExtensionData { get { return _extensionDataObject; } set { _extensionDataObject = value; } }

    }

}
