namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// A generator of a file type (of native files, previews or bilingual documents).
    /// </summary>
    public interface IAbstractGenerator
    {
    }
}
