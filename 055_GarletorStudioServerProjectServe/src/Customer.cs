/*
 * Customer carried inside ServerProject. With no Order set, members serialize alphabetically as
 * Email, Id, Name.
 */
using System;
using System.Runtime.Serialization;

namespace Garletor.StudioServer.ProjectServer.Contracts
{
    [DataContract(Name = "Customer", Namespace = ProjectServerXsd.ProjectServer2011Namespace, IsReference = true)]
    public class Customer : ExtensibleDataObjectBase
    {
        [DataMember]
        public Guid Id{get;set;}
        
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Email { get; set; }
    }
}
