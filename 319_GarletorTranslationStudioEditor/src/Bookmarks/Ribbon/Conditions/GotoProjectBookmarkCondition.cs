/*
 * Ribbon condition that is true only when a current project exists and the bookmark service has a
 * last-segment bookmark in it. It re-evaluates on either event, since each can flip the result.
 */
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Editor.Bookmarks.Ribbon.Conditions
{
	internal class GoToProjectBookmarkCondition : Desktop.Platform.Extensions.AbstractCondition
	{
		private readonly IBookmarkService _bookmarkService;
		private readonly IProjectManagementService _projectManagementService;

		public GoToProjectBookmarkCondition(IBookmarkService bookmarkService, IProjectManagementService projectManagementService)
		{
			_bookmarkService = bookmarkService;
			_projectManagementService = projectManagementService;
			_projectManagementService.CurrentProjectChanged += (sender, args) => UpdateValue();
			_bookmarkService.LastSegmentChanged += (sender, args) => UpdateValue();
		}

		protected override bool GetValue()
		{
			// The null check runs first, so HasLastSegmentInProject is never called with a null
			// project.
			return _projectManagementService.CurrentProject != null && _bookmarkService.HasLastSegmentInProject(_projectManagementService.CurrentProject);
		}
	}
}
