/*
 * Becomes true while a current project exists and IsProjectSupported accepts it; that method
 * accepts any project unless a subclass overrides it. Once the service context is set, the
 * condition subscribes to the current-project change and recomputes its value on each change.
 */
using System;
using Garletor.Desktop.Platform.Extensions;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Conditions
{
    public class CurrentProjectCondition : AbstractServiceContextAwareCondition
    {
        private IProjectManagementService _projectManagementService;

        public CurrentProjectCondition()
        {
        }

        protected override void OnServiceContextChanged()
        {
            // GetValue reads this field, so evaluating the condition before the service context is
            // set throws NullReferenceException.
            _projectManagementService = ServiceContext.GetService<IProjectManagementService>();

            _projectManagementService.CurrentProjectChanged += ProjectManagementServiceService_CurrentProjectChanged;

            base.OnServiceContextChanged();
        }

        protected override bool GetValue()
        {
            return _projectManagementService.CurrentProject != null &&
                   IsProjectSupported(_projectManagementService.CurrentProject);
        }

        protected virtual bool IsProjectSupported(IProject project)
        {
            return true;
        }

        private void ProjectManagementServiceService_CurrentProjectChanged(object sender, EventArgs e)
        {
            UpdateValue();
        }
    }
}
