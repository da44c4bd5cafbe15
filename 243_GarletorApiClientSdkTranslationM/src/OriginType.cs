/*
 * Origins a translation can come from, numbered 0 to 4, with upper-case wire strings.
 */
namespace Garletor.ApiClientSdk.Translation.Model
{
    using System.Runtime.Serialization;

    public enum OriginType
    {
        [EnumMember(Value = @"MT")]
        MT = 0,
    
        [EnumMember(Value = @"TM")]
        TM = 1,
    
        /// <summary>
        /// The wire string holds parentheses, which an identifier cannot, so the member name
        /// differs and only EnumMember links the two.
        /// </summary>
        [EnumMember(Value = @"(deprecate)PLAIN")]
        _deprecate_PLAIN = 2,
    
        [EnumMember(Value = @"AUTO_LEARNED")]
        AUTO_LEARNED = 3,
    
        [EnumMember(Value = @"AUTO_ALIGNED_BETTER_NAME_MAYBE_PROPAGATED")]
        AUTO_ALIGNED_BETTER_NAME_MAYBE_PROPAGATED = 4,
    
    }
}
