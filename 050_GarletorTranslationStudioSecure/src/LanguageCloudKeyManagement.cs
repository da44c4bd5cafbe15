/*
 * Wraps a key management service built from the language cloud service in the global service
 * context, and exposes synchronous registration and key retrieval by blocking on that service's
 * asynchronous calls.
 */
using System.Threading;
using Garletor.BestMatchService.Common;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Services;
using Garletor.ApiClientSdk.StudioKeyManagement;

namespace Garletor.TranslationStudio.Secure
{
    class LanguageCloudKeyManagement
    {
        private readonly IKeyManagementService _service;

        public LanguageCloudKeyManagement()
        {
            // Built once per instance with a default authorization handler and null tenant info,
            // then shared by both methods.
            _service = GlobalServices
                .Context
                .GetService<ILanguageCloudService>()
                .Build<KeyManagementService>(default(AuthorizationHandler), (MultiTenantInfo)null, null);
        }

        public string Register()
        {
            var task = _service.Register(CancellationToken.None);
            // Blocks the caller until the call finishes; if the task fails, Wait throws an
            // AggregateException.
            task.Wait();
            return task.Result;
        }

        public string GetKey()
        {
            var task = _service.GetKey(CancellationToken.None);
            task.Wait();
            return task.Result;
        }
    }
}
