using System.Runtime.Serialization;

namespace Garletor.MultiTerm.Core.Common.DataContainers
{
    /// <summary>
    /// The contract name and namespace must match the server's; Progress carries no range check
    /// here.
    /// </summary>
    [DataContract(Name = "TaskState", Namespace = "http://garletor.com/multitermserver/2010")]
    public class TaskState : IExtensibleDataObject
    {
        private ExtensionDataObject _extensionDataObject;

        /// <summary>Gets or sets the Task ID.</summary>
        [DataMember]
        public string TaskId { get; set; }

        /// <summary>Gets or sets the Status of Task.</summary>
        [DataMember]
        public TaskStatus TaskStatus { get; set; }

        /// <summary>Gets or sets the Message of Task.</summary>
        [DataMember]
        public string Message { get; set; }

        /// <summary>Gets or sets the Progress of Task.</summary>
        [DataMember]
        public int Progress { get; set; }

        public ExtensionDataObject ExtensionData { get { return _extensionDataObject; } set { _extensionDataObject = value; } }
    }
}
