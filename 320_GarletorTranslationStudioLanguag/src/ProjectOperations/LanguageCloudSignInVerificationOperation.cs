/*
 * Checks that the user is signed in to the cloud service, allowing the login dialog to appear, and
 * reports the outcome as a boolean result. The asynchronous entry point runs the same check on the
 * WPF application dispatcher.
 */
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Utils;
using Garletor.ProjectApi;
using System;
using System.Threading.Tasks;
using System.Windows;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectOperations
{
    public class LanguageCloudSignInVerificationOperation : IProjectOperation
    {
        private const string LCSignInVerificationOperationId = "LanguageCloudSignInVerificationOperation";
        private readonly IProjectOperationSpecification _operationSpecification;
        private readonly ILanguageCloudService _languageCloudService;

        public LanguageCloudSignInVerificationOperation(IProjectOperationSpecification operationSpecification, ILanguageCloudService languageCloudService)
        {
            _operationSpecification = operationSpecification;
            _languageCloudService = languageCloudService;
        }

        public IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            var value = _languageCloudService.EnsureLoggedIn(new LoginInformation() { ShowLoginDialog = true });
            return new SimpleBooleanProjectOperationResult(value);
        }

        public Task<IProjectOperationResult> ExecuteAsync(IProject project, string operationId, object[] args)
        {
            // The check may open a login dialog, so it is queued on the UI dispatcher; the
            // returned task completes once Execute has run there.
            return Application.Current.Dispatcher.InvokeAsync(() => Execute(project, operationId, args)).Task;
        }

        public bool IsAllowed(IProject project, string operationId)
        {
            // Uses OR: a matching id (ignoring case) allows the operation even when the
            // specification fails, and a satisfied specification allows it for any id.
            return LCSignInVerificationOperationId.Equals(operationId, StringComparison.OrdinalIgnoreCase) ||
                _operationSpecification.IsSatisfiedBy(project);
        }

        public override bool Equals(object obj)
        {
            // Any two instances compare equal.
            return obj is LanguageCloudSignInVerificationOperation;
        }
    }
}
