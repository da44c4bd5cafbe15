/*
 * Origin kinds for a terminology lookup, with the same names, strings and values as
 * TranslationOriginType, while OriginType numbers these differently.
 */
namespace Garletor.ApiClientSdk.Translation.Model
{
    using System.Runtime.Serialization;

    public enum TerminologyLookupOriginType
    {
        [EnumMember(Value = @"PLAIN")]
        PLAIN = 0,
    
        [EnumMember(Value = @"AUTO_LEARNED")]
        AUTO_LEARNED = 1,
    
        [EnumMember(Value = @"AUTO_ALIGNED_BETTER_NAME_MAYBE_PROPAGATED")]
        AUTO_ALIGNED_BETTER_NAME_MAYBE_PROPAGATED = 2,
    
    }
}
