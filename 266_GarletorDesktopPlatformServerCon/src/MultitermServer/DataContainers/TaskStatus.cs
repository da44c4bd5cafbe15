using System.Runtime.Serialization;

#pragma warning disable CS1591 // Missing XML comments

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.MultitermServer.DataContainers
{
    /// <summary>
    /// Specifies the state of a task.
    /// </summary>
    [DataContract(Name = "TaskStatus", Namespace = ServerTermbaseConstants.MultiTermServer2010Namespace)]
    public enum TaskStatus
    {
        /// <summary> The task is in progress.</summary>
        [EnumMember] InProgress = 0,
        /// <summary>The task completed with an error.</summary>
        [EnumMember] Error
    }
}
#pragma warning restore CS1591 // Missing XML comments
