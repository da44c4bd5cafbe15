namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// The component builder of a file type that processes the content other file types find embedded in
    /// theirs (sub-content) rather than files of its own.
    /// </summary>
    public interface ISubContentComponentBuilder : IFileTypeComponentBuilder
    {
    }
}
