/*
 * Describes a published project: identity, customer, organization, source and target language
 * codes, publishing, creation and completion details, status and a secure flag. It is returned by
 * GetPublishedProjects and nested in ServerProjectInfo. Nullable DueDate and CompletedAt can be
 * absent, while PublishedAt and CreatedAt always carry a DateTime.
 */
using System;
using System.Runtime.Serialization;

namespace Garletor.StudioServer.ProjectServer.Contracts
{
    [DataContract(Name = "ServerProject", Namespace = ProjectServerXsd.ProjectServer2011Namespace, IsReference = true)]
    public class ServerProject : ExtensibleDataObjectBase
    {
        [DataMember]
        public Guid ProjectId {get;set;}
        
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Description { get; set; }
        
        [DataMember]
        public Customer Customer { get; set; }
        
        [DataMember]
        public Guid OrganizationGuid { get; set; }
        
        [DataMember]
        public string OrganizationPath { get; set; }
        
        [DataMember]
        public string SourceLanguageCode { get; set; }
        
        [DataMember]
        public string[] TargetLanguageCodes { get; set; }
        
        [DataMember]
        public DateTime? DueDate { get; set; }
        
        [DataMember]
        public string PublishedBy { get; set; }
        
        [DataMember]
        public DateTime PublishedAt { get; set; }
        
        /// <summary>
        /// Being a flags enum, Status can hold combinations such as Started|Completed (2|4 = 6),
        /// and nothing here limits it to one flag.
        /// </summary>
        [DataMember]
        public ProjectStatus Status { get; set; }
        
        [DataMember]
        public DateTime CreatedAt { get; set; }
        
        [DataMember]
        public string CreatedBy { get; set; }
        
        [DataMember]
        public DateTime? CompletedAt { get; set; }
        
        [DataMember]
        public string CompletedBy { get; set; }

        /// <summary>
        /// With EmitDefaultValue false, a false value is left out of the message. IsRequired false
        /// lets a reader accept its absence, leaving the property false.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public bool IsSecure { get; set; }
    }
}
