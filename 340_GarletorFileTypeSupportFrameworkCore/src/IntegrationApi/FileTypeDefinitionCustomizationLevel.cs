namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// Where a file type definition comes from.
    /// </summary>
    public enum FileTypeDefinitionCustomizationLevel
    {
        Standard,
        CustomizedStandard,
        /// <summary>
        /// A copy of another definition, made to be customized.
        /// </summary>
        CloneCustomization
    }
}
