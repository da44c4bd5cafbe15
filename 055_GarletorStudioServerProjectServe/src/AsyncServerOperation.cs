using System.Runtime.Serialization;

namespace Garletor.StudioServer.ProjectServer.Contracts
{
    /// <summary>
    /// This is used to expose task information of a long running operation
    /// </summary>
    [DataContract(Name = "AsyncServerOperation", Namespace = ProjectServerXsd.CommuteContractNoNameSpace)]
    public class AsyncServerOperation
    {
        /// <summary>
        /// Current status of the operation
        /// </summary>
        [DataMember]
        public AsyncServerOperationStatus Status{ get; set; }

        /// <summary>
        /// Percentage progress
        /// </summary>
        [DataMember]
        public int PercentComplete{ get; set; }

        /// <summary>
        /// Current operation being carried out
        /// </summary>
        [DataMember]
        public string CurrentOperationDescription{ get; set; }

        /// <summary>
        /// Error message returned from the server
        /// </summary>
        [DataMember]
        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// Status of the operation
    /// </summary>
    [DataContract(Name = "AsyncServerOperationStatus", Namespace = ProjectServerXsd.CommuteContractNoNameSpace)]
    public enum AsyncServerOperationStatus
    {
        /// <summary>
        /// Members have no explicit values, so they are numbered 0 to 5 in declaration order;
        /// reordering changes the numbers even though the wire carries names.
        /// </summary>
        [EnumMember]
        Pending,
        [EnumMember]
        InProgress,
        [EnumMember]
        Cancelling,
        [EnumMember]
        Cancelled,
        [EnumMember]
        Failed,
        [EnumMember]
        Completed
    }
}
