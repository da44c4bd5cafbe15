using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// Checks bilingual content and reports what it finds through its message reporter.
    /// </summary>
    public interface IBilingualVerifier : IBilingualContentProcessor, IBilingualFileTypeComponent
    {
    }
}
