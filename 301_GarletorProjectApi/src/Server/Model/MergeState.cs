using System.Runtime.Serialization;

namespace Garletor.ProjectApi.Server.Model
{
    /// <summary>
    /// see <see cref="Garletor.ProjectApi.MergeState"/>
    /// </summary>
    [DataContract(Name = "MergeState")]
    public enum MergeState
    {
        /// <summary>
        /// The LanguageFile has not been merged.
        /// </summary>
        [EnumMember]
        NotMerged = 0,
        /// <summary>
        /// The LanguageFile is a merged language file.
        /// </summary>
        [EnumMember]
        Merged = 1,
        /// <summary>
        /// The LanguageFile is a split language file.
        /// </summary>
        [EnumMember]
        Split = 2
    }
}
