/*
 * Publish wizard state holds the target server, organization path and project, plus a
 * CommuteServerUri that pages can only read.
 */
using Garletor.Desktop.Platform.Wizard;
using Garletor.ProjectApi;
using System;

namespace Garletor.TranslationStudio.ProjectServerPlugin.ProjectsView
{
	public interface IPublishProjectWizardData : IWizardData
	{
		Uri ServerUri { get; set; }


		Uri CommuteServerUri { get; }


		string OrganizationPath { get; set; }


		IProject Project { get; set; }
	}
}
