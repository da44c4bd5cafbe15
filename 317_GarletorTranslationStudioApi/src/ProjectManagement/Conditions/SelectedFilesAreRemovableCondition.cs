/*
 * Allows removing the selected files when the base file check passes and the project allows
 * RemoveFilesFromProjectOperation. The project must also be unpublished, or else every selected
 * file must be in the LocalFileState.Added state.
 */
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Conditions
{
    public class SelectedFilesAreRemovableCondition : SelectedFileCondition
    {
        public SelectedFilesAreRemovableCondition(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
        }

        protected override bool AreFilesSupported(IProjectFile[] files)
        {
            // Only the first file's project is consulted, so the selection is treated as one
            // project. An empty array throws IndexOutOfRangeException here, before the base check
            // runs.
            var project = files[0].Project;
            return base.AreFilesSupported(files) &&
                   project.AllowsOperation("RemoveFilesFromProjectOperation") &&
                   (!project.IsPublished || AllLocallyAdded(files));
        }

        private static bool AllLocallyAdded(System.Collections.Generic.IEnumerable<IProjectFile> files)
        {
            return files.All(f => f.LocalFileState == LocalFileState.Added);
        }
    }
}
