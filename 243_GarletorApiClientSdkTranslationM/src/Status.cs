/*
 * A two-value outcome flag whose serialized strings are the member names spelled exactly as
 * written.
 */
namespace Garletor.ApiClientSdk.Translation.Model
{
    using System.Runtime.Serialization;

    public enum Status
    {
        [EnumMember(Value = @"SUCCESFUL")]
        SUCCESFUL = 0,
    
        [EnumMember(Value = @"UNSUCCESFUL")]
        UNSUCCESFUL = 1,
    
    }
}
