/*
 * Two conditions for subsegment translation settings, serialized as the camel-case strings
 * alwaysSearch and searchIfNoExactSegmentMatch.
 */
namespace Garletor.ApiClientSdk.Translation.Model
{
    using System.Runtime.Serialization;

    public enum SubsegmentTranslationSettingsCondition
    {
        [EnumMember(Value = @"alwaysSearch")]
        AlwaysSearch = 0,
    
        [EnumMember(Value = @"searchIfNoExactSegmentMatch")]
        SearchIfNoExactSegmentMatch = 1,
    
    }
}
