namespace Garletor.ApiClientSdk.AccountUsers
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum Status4
    {

        [System.Runtime.Serialization.EnumMember(Value = "INACTIVE")]
        INACTIVE = 0,

        [System.Runtime.Serialization.EnumMember(Value = "ACTIVE")]
        ACTIVE = 1,

        [System.Runtime.Serialization.EnumMember(Value = "DELETED")]
        DELETED = 2,

        [System.Runtime.Serialization.EnumMember(Value = "PROVISIONED_BY_GARLETOR")]
        PROVISIONED_BY_GARLETOR = 3,

        [System.Runtime.Serialization.EnumMember(Value = "unknownValue")]
        UnknownValue = 4,

    }
}
