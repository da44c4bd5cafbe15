/*
 * Kinds of value a field can hold; Unknown is the default zero value.
 */
namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Model
{
    public enum FieldValueType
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
