/*
 * Decides whether the selected files can be removed from their project, exported through MEF as a
 * non-shared selected-file condition. It passes only when the base check succeeds, the project
 * allows the remove operation, and the project is either unpublished or every selected file is
 * still locally added.
 */
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Conditions;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;
using Garletor.ProjectApi;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Common;

namespace Garletor.TranslationStudio.ProjectManagement.Conditions
{
	[Export(typeof(ISelectedFileCondition))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class SelectedFilesAreRemovableCondition : SelectedFileCondition, Interfaces.ISelectedFilesAreRemovableCondition
	{
        [ImportingConstructor]
        public SelectedFilesAreRemovableCondition(IProjectManagementService projectManagementService, IEventAggregator eventAggregator) 
            : base(projectManagementService, eventAggregator)
        {
            _conditionIsFor = ConditionIsFor.SingleFile;
        }

        protected override bool AreFilesSupported(IProjectFile[] files)
        {
            // Only the first file's project is consulted, so the method expects at least one file,
            // all from the same project.
            IProject project = files[0].Project;
            // The terms short-circuit left to right. For example, a published project with one
            // locally added file and one file that is not locally added fails the last term.
            return base.AreFilesSupported(files) && project.AllowsOperation("RemoveFilesFromProjectOperation") && (!project.IsPublished || AllLocallyAdded(files));
        }

        private static bool AllLocallyAdded(IEnumerable<IProjectFile> files)
        {
            // All is true for an empty sequence and false as soon as one file is in any other
            // local state.
            return files.All(f => f.LocalFileState == LocalFileState.LocallyAdded);
        }
    }
}
