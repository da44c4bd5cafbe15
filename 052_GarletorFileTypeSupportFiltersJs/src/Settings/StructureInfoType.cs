namespace Garletor.FileTypeSupport.Filters.Json.Settings
{
    /// <summary>
    /// What a text value shows as its document structure information: nothing, the name of the
    /// property that holds it, or its full JSON path.
    /// </summary>
    public enum StructureInfoType
    {
        None,
        PropertyName,
        JsonPath
    }
}
