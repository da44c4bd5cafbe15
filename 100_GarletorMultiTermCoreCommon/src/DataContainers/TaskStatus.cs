/*
 * Declares a two-value status enum, InProgress or Error, serialized as a data contract.
 */
using System.Runtime.Serialization;

namespace Garletor.MultiTerm.Core.Common.DataContainers
{
    [DataContract(Name = "TaskStatus", Namespace = "http://garletor.com/multitermserver/2010")]
    public enum TaskStatus
    {
        [EnumMember]
        InProgress,
        [EnumMember]
        Error
    }
}
