namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// Where a file type definition comes from.
    /// </summary>
    public enum FileTypeDefinitionCustomizationLevel
    {
        Standard,
        CustomizedStandard,
        Custom,
        Imported
    }
}
