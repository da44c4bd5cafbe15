/*
 * Field value kinds; Unknown is 0, so an unset value reads as Unknown.
 */
namespace Garletor.TmService.Sdk.Model
{
    public enum RestFieldValueType
    {
        Unknown,
        SingleString,
        MultipleString,
        DateTime,
        SinglePicklist,
        MultiplePicklist,
        Integer
    }
}
