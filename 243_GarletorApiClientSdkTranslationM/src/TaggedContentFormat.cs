namespace Garletor.ApiClientSdk.Translation.Model
{
    using System.Runtime.Serialization;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.0.22.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum TaggedContentFormat
    {
        [EnumMember(Value = @"json-bcm")]
        JsonBcm = 0,
    
        [EnumMember(Value = @"plain")]
        Plain = 1,
    
        [EnumMember(Value = @"fragment-bcm")]
        FragmentBcm = 2,
    
    }
}
