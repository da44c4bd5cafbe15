/*
 * Reports one project's validity, its ServerProject data and its publishing progress.
 * GetServerProjectInformation returns these for requested ids.
 */
using System.Runtime.Serialization;

namespace Garletor.StudioServer.ProjectServer.Contracts
{
    [DataContract(Name = "ServerProjectInfo", Namespace = ProjectServerXsd.ProjectServer2011Namespace, IsReference = true)]
    public class ServerProjectInfo : ExtensibleDataObjectBase
    {
        [DataMember]
        public ServerProjectValidity Validity{get;set;}
        
        [DataMember]
        public ServerProject Project{get;set;}

        [DataMember]
        public AsyncServerOperation PublishProjectInfo { get; set; }
    }
}
