/*
 * Field base types, each tagged with a Converter.JsonEnum string such as "crossRef" for CrossRef.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.Terminology.Enums
{
    public enum EFieldBaseType
    {
        [Converter.JsonEnum("text")]
        Text,

        [Converter.JsonEnum("crossRef")]
        CrossRef,

        [Converter.JsonEnum("multimedia")]
        Multimedia
    }
}
