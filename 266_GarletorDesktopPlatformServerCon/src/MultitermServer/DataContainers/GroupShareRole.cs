using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.MultitermServer.DataContainers
{
    /// <summary>
    /// A container for a GroupShareRole instance
    /// </summary>
    [DataContract(Name = "GroupShareRole", Namespace = "http://garletor.com/multitermserver/2010")]
    public class GroupShareRole: IExtensibleDataObject
    {
        /// <summary>
        /// Constructor for GroupShareRole
        /// </summary>
        /// <param name="id">The id</param>
        /// <param name="name">The name</param>
        public GroupShareRole(Guid id, string name)
        {
            // The DataContractSerializer does not run this constructor. Deserialized instances get
            // their values through the setters.
            Name = name;
            _id = id;
        }

        /// <summary>
        /// The name
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        private Guid _id;

        /// <summary>
        /// The id
        /// </summary>
        [DataMember]
        public Guid Id
        {
            get => _id;
	        set => _id = value;
        }
        
        /// <summary>
        /// This object data
        /// </summary>
        public ExtensionDataObject ExtensionData { get; set; }
    }
}
