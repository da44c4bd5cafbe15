using System.Runtime.Serialization;

namespace Garletor.ProjectApi.Server.Model
{
    /// <summary>
    /// Create is 0, so an unset Action means create.
    /// </summary>
    [DataContract(Name="LanguageFileAction")]
    public enum LanguageFileAction
    {
        /// <summary>
        /// Creates a language file
        /// </summary>
        [EnumMember]
        Create,

        /// <summary>
        /// The language file already exists just update looking after
        /// all the invariant info
        /// </summary>
        [EnumMember]
        Update,


        /// <summary>
        /// Only add the file versions to the existing language file - do not update anything else
        /// </summary>
        [EnumMember]
        AddFileVersionsOnly
    }
}
