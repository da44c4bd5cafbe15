namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// The kind of value a custom attribute of a project holds.
    /// </summary>
    public enum CustomAttributeTypeEnum
    {
        Int,
        String,
        Bool,
        Date,
        Attachment,
        Html,
        Url,
        List,
        Single,
        Multiple,
        Boolean,
        Numerical,
        FreeText,
        SingleList,
        MultipleList
    }
}
