/*
 * Exposes the cloud project operations supplied by an ICloudProjectOperationProvider as one
 * IProjectOperation. The constructor asks the provider for its list once and wraps that list in a
 * ProjectOperationComposite. Execute, ExecuteAsync and IsAllowed each pass their arguments
 * straight to that composite and return its answer.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.Operations;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectOperations
{
    public class CloudOperationComposite : IProjectOperation
    {
        private readonly ICloudProjectOperationProvider _cloudProjectOperationProvider;
        private readonly ProjectOperationComposite _operationComposite;
        public CloudOperationComposite( ICloudProjectOperationProvider cloudProjectOperationProvider)
        {
            _cloudProjectOperationProvider = cloudProjectOperationProvider;
            // The provider field must be assigned before this line, because
            // RegisterCloudOperations reads it. Operations the provider offers after construction
            // are not seen.
            _operationComposite = new ProjectOperationComposite(RegisterCloudOperations());
        }

        private List<IProjectOperation> RegisterCloudOperations()
        {
            return _cloudProjectOperationProvider.GetCloudProjectOperations();
        }

        public IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            return _operationComposite.Execute(project, operationId, args);
        }

        public async Task<IProjectOperationResult> ExecuteAsync(IProject project, string operationId, object[] args)
        {
            // ConfigureAwait(false) lets the continuation run without returning to the caller's
            // synchronization context.
            return await _operationComposite.ExecuteAsync(project, operationId, args).ConfigureAwait(false);
        }

        public bool IsAllowed(IProject project, string operationId)
        {
            return _operationComposite.IsAllowed(project, operationId);
        }
    }
}
