namespace MideLix.API.TranslationResources.Terminology.Definition
{
    /// <summary>
    /// The kind of value a descriptive field holds.
    /// </summary>
    public enum FieldType
    {
        Unknown,
        PickList,
        DateTime,
        Number,
        String,
        Boolean,
        MultiMediaFile
    }
}
