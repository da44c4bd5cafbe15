/*
 * Opens the cloud's task details page for the selected task in the browser. The task id is
 * converted, put into a URL template and localized first. The action is enabled only while its
 * condition holds, and it follows the condition through a handler added in OnInit.
 */
using System.Linq;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.LanguageCloud.Actions.Conditions;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
	/// <summary>
	/// Opens the selected cloud task's page in the cloud, in the browser.
	/// </summary>
	internal class OpenTaskInLanguageCloudAction : AbstractAction
	{
		private readonly SelectedTaskForOpenInLanguageCloudCondition _condition;
		private readonly ILanguageCloudUriHelper _languageCloudUriHelper;
		private readonly IProcessStarter _processStarter;

		public OpenTaskInLanguageCloudAction(SelectedTaskForOpenInLanguageCloudCondition condition, ILanguageCloudUriHelper languageCloudUriHelper, IProcessStarter processStarter)
		{
			_condition = condition;
			_languageCloudUriHelper = languageCloudUriHelper;
			_processStarter = processStarter;
		}

		protected override void OnInit()
		{
			// The handler is subscribed before the current value is read, so a change between the
			// two steps is not missed.
			_condition.ValueChanged += condition => Enabled = _condition.Value;
			Enabled = _condition.Value;
			base.OnInit();
		}

		public override void Execute()
		{
			// First throws when no task is selected, so Execute relies on the condition being
			// true.
			var task = _condition.Tasks.First();
			// The id goes through its string form and Guid.Parse, so it must read as a GUID; ToId
			// then gives the form put into the URL template.
			_processStarter.StartBrowser(_languageCloudUriHelper.GetLocalizedWebpage(string.Format(TranslationStudioConstants.LanguageCloud_TaskDetailsTaskUrl, System.Guid.Parse(task.Id.ToString()).ToId(24))));
		}
	}
}
