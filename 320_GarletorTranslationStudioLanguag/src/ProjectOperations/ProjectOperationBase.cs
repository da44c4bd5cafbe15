/*
 * Holds the operation specification and the download-project notifier shared by derived project
 * operations; both are set once through the protected constructor.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectOperations
{
    public abstract class ProjectOperationBase
    {
        protected readonly IDownloadProjectNotifier _notifier;

        protected IProjectOperationSpecification OperationSpecification { get; }

        protected ProjectOperationBase(IProjectOperationSpecification specification, IDownloadProjectNotifier downloadProjectNotifier)

        {
            OperationSpecification = specification;
            _notifier = downloadProjectNotifier;
        }
    }
}
