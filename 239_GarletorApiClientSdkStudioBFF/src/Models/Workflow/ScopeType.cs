/*
 * Lists workflow scopes with camel-case text such as targetLanguage; Global, at 0, is the default.
 */
namespace Garletor.ApiClientSdk.StudioBFF.Models.Workflow
{
    using System.Runtime.Serialization;

    public enum ScopeType
    {
        [EnumMember(Value = "global")]
        Global,
        [EnumMember(Value = "user")]
        User,
        [EnumMember(Value = "targetLanguage")]
        TargetLanguage
    }
}
