/*
 * Opens a file task in the browser-based editor. The task id is turned into the editor URL's id
 * form, and the tenant's localized account web page is started for that URL.
 */
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using System;
using GUIDExtensions = Garletor.Desktop.Platform.Extensions.GUIDExtensions;

namespace Garletor.TranslationStudio.LanguageCloud.Common
{
	public class OpenFileInOnlineEditorCommand
	{
		private readonly ILanguageCloudUriHelper _languageCloudUriHelper;
		private readonly IProcessStarter _processStarter;

		public OpenFileInOnlineEditorCommand(ILanguageCloudUriHelper languageCloudUriHelper, IProcessStarter processStarter)
		{
			_languageCloudUriHelper = languageCloudUriHelper;
			_processStarter = processStarter;
		}

		public void OpenInBrowser(TaskId fileTaskId, string currentTenantId)
		{
			// The task id's text is parsed as a Guid, so Guid.Parse throws a FormatException if it
			// is not in GUID form.
			var taskId = Guid.Parse(fileTaskId.ToString()).ToId(24);
			// The converted id fills the editor URL template, and the helper makes that path
			// relative to the given tenant's account page.
			_processStarter.StartBrowser(_languageCloudUriHelper.GetLocalizedAccountWebpage(currentTenantId, string.Format(Constants.FileInOnlineEditorUrl, taskId)));
		}
	}
}
