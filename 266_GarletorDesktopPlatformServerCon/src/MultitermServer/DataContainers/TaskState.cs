using System.Runtime.Serialization;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.MultitermServer.DataContainers
{
    /// <summary>
    /// Represents the state of an asynchronous operation
    /// </summary>
    [DataContract(Name = "TaskState", Namespace = "http://garletor.com/multitermserver/2010")]
    public class TaskState : IExtensibleDataObject
    {
        /// <summary>
        /// The id of this task state
        /// </summary>
        [DataMember]
        public string TaskId { get; set; }

        /// <summary>
        /// The current progress
        /// </summary>
        [DataMember]
        public TaskStatus TaskStatus { get; set; }

        /// <summary>
        /// An optional status message
        /// </summary>
        [DataMember]
        public string Message { get; set; }

        /// <summary>
        /// A percentage value indicating how far along the operation is.
        /// </summary>
        [DataMember]
        public int Progress { get; set; }

        /// <summary>
        /// This object data
        /// </summary>
        public ExtensionDataObject ExtensionData { get; set; }
    }
}
