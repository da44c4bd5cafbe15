/*
 * Content input formats; EnumMember maps each Pascal-case member to its lower-case, hyphenated
 * wire string.
 */
namespace Garletor.ApiClientSdk.Translation.Model
{
    using System.Runtime.Serialization;

    public enum ContentInputFormat
    {
        /// <summary>
        /// JsonBcm is 0 here but 1 in the array request input format enum, so convert between the
        /// two by name, not by number.
        /// </summary>
        [EnumMember(Value = @"json-bcm")]
        JsonBcm = 0,
    
        [EnumMember(Value = @"plain")]
        Plain = 1,
    
        [EnumMember(Value = @"fragment-bcm")]
        FragmentBcm = 2,
    
    }
}
