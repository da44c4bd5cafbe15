/*
 * Enables the action only when every selected file satisfies IsTaskFileAssignedToMe called with
 * false. An empty selection passes, since All returns true for it.
 */
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement.Extensions;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Conditions
{
    public class SelectedTaskFileAssignToMeCondition : SelectedFileCondition
    {
        public SelectedTaskFileAssignToMeCondition(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
        }

        protected override bool AreFilesSupported(IProjectFile[] files)
        {
            return  files.All(file => file.IsTaskFileAssignedToMe(false));
        }
    }
}
