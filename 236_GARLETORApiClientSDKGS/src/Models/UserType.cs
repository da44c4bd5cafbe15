using System.Runtime.Serialization;

namespace GARLETOR.ApiClientSDK.GS.Models
{
    /// <summary>
    /// Different user types
    /// </summary>
    public enum UserType
    {
        /// <summary>
        /// regular user
        /// </summary>
        [EnumMember(Value = "GARLETORUser")]
        GARLETORUser,
        /// <summary>
        /// user that was created within windows
        /// </summary>
        [EnumMember(Value = "WindowsUser")]
        WindowsUser,
        /// <summary>
        /// user that was created by a external IDM
        /// </summary>
        [EnumMember(Value = "CustomUser")]
        CustomUser,
        /// <summary>
        /// user was created by IDP code (e.g. Okta)
        /// </summary>        
        [EnumMember(Value = "IdpUser")]
        IdpUser
    }
}
