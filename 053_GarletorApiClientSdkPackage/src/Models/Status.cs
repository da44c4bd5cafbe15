using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.Package.Models
{
    /// <summary>
    /// The processing status of the task.
    /// </summary>
    public enum Status
       {

        /// <summary>
        /// The task is queued.
        /// </summary>
        [EnumMember(Value = "Queued")]
        Queued = 0,

        /// <summary>
        /// The task is in progress.
        /// </summary>
        [EnumMember(Value = "InProgress")]
        InProgress = 1,

        /// <summary>
        /// The task is completed.
        /// </summary>
        [EnumMember(Value = "Done")]
        Done = 2,

        /// <summary>
        /// The task has failed.
        /// </summary>
        [EnumMember(Value = "Failed")]
        Failed = 3,
    }
}
