using Garletor.ProjectApi.LanguageCloud;

namespace Garletor.ProjectApi.Implementation.LanguageCloud
{
    /// <summary>
    /// What a refresh of a cloud project from the cloud did: the result its operation hands back.
    /// </summary>
    public class RefreshOperationsResult : IRefreshOperationsResult
    {
        public bool WasPerformed { get; set; }
    }
}
