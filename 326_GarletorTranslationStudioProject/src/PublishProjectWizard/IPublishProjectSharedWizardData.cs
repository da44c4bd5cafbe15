/*
 * Shared-data form of the publish wizard state, with the same four members as
 * IPublishProjectWizardData. CommuteServerUri is read-only.
 */
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.ProjectApi;
using System;

namespace Garletor.TranslationStudio.ProjectServerPlugin.PublishProjectWizard
{
	public interface IPublishProjectSharedWizardData: ISharedWizardData
	{
		Uri CommuteServerUri { get; }

		string OrganizationPath { get; set; }

		IProject Project { get; set; }

		Uri ServerUri { get; set; }
	}
}
