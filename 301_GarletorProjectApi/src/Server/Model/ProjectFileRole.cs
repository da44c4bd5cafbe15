using System.Runtime.Serialization;

namespace Garletor.ProjectApi.Server.Model
{
    /// <summary>
    /// The contract name FileRole differs from the class name ProjectFileRole, and the wire uses
    /// FileRole.
    /// </summary>
    [DataContract(Name="FileRole")]
    public enum ProjectFileRole
    {
        /// <summary>
        /// Unknown file type
        /// </summary>
        [EnumMember]
        Unknown,

        /// <summary>
        /// File is translatable.<remarks>This type is not valid for LanguageFile</remarks>
        /// </summary>
        [EnumMember]
        Translatable,

        /// <summary>
        /// File is localizable.<remarks>This type is not valid for LanguageFile</remarks>
        /// </summary>
        [EnumMember]
        Localizable,

        /// <summary>
        /// File is reference.<remarks>This type is not valid for LanguageFile</remarks>
        /// </summary>
        [EnumMember]
        Reference,

        /// <summary>
        /// File is Auxiliary
        /// </summary>
        [EnumMember]
        Auxiliary
    }
}
