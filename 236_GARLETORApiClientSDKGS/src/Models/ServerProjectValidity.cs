using System;
using System.Runtime.Serialization;

namespace GARLETOR.ApiClientSDK.GS.Models
{
    /// <summary>
    /// Enum that indicates the validity of a ServerProject
    /// </summary>
    [DataContract(Name = "ServerProjectValidity")]
    public enum ServerProjectValidity
    {
        /// <summary>
        /// Indicates the project is published
        /// </summary>
        [EnumMember]
        Published,

        /// <summary>
        /// Indicates the project is publishing
        /// </summary>
        [EnumMember]
        Publishing,

        /// <summary>
        /// Indicates the project is not found due to deletion
        /// </summary>
        [EnumMember]
        Deleted,

        /// <summary>
        /// Indicates the project is not found due to lack of permission
        /// </summary>
        [EnumMember]
        NoPermission,

        /// <summary>
        /// Indicates the project is archived due to lack of license
        /// </summary>
        [EnumMember]
        Archived
    }
}
