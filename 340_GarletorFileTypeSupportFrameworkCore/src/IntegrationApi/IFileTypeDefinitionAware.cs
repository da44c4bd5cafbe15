namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// Told the file type definition it belongs to.
    /// </summary>
    public interface IFileTypeDefinitionAware
    {
        IFileTypeDefinition FileTypeDefinition { get; set; }
    }
}
