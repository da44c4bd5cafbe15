/*
 * Translation origin kinds numbered 0 to 2; OriginType has AUTO_LEARNED and
 * AUTO_ALIGNED_BETTER_NAME_MAYBE_PROPAGATED at 3 and 4, so map by name.
 */
namespace Garletor.ApiClientSdk.Translation.Model
{
    using System.Runtime.Serialization;

    public enum TranslationOriginType
    {
        [EnumMember(Value = @"PLAIN")]
        PLAIN = 0,
    
        [EnumMember(Value = @"AUTO_LEARNED")]
        AUTO_LEARNED = 1,
    
        [EnumMember(Value = @"AUTO_ALIGNED_BETTER_NAME_MAYBE_PROPAGATED")]
        AUTO_ALIGNED_BETTER_NAME_MAYBE_PROPAGATED = 2,
    
    }
}
