/*
 * The single provider kind for terminology lookups, TB, serialized as its name.
 */
namespace Garletor.ApiClientSdk.Translation.Model
{
    using System.Runtime.Serialization;

    public enum TerminologyLookupProviderType
    {
        [EnumMember(Value = @"TB")]
        TB = 0,
    
    }
}
