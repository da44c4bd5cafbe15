/*
 * Holds the data shared between publish wizard pages: the project, chosen organization path and
 * server URI.
 */
namespace Garletor.TranslationStudio.ProjectServerPlugin.PublishProjectWizard
{
	using Garletor.Desktop.Platform.Wizard.Framework;
	using Garletor.ProjectApi;
	using System;
	using System.Globalization;

	public class PublishProjectSharedWizardData : IPublishProjectSharedWizardData, ISharedWizardData
	{
		public IProject Project { get; set; }
		public string OrganizationPath { get; set; }

		public Uri ServerUri { get; set; }

		public Uri CommuteServerUri => new Uri(string.Format(CultureInfo.InvariantCulture, "ps.{0}", ServerUri.AbsoluteUri));
	}
}
