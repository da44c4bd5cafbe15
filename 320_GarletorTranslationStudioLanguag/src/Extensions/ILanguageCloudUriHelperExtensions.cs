/*
 * Builds the localized web settings page URL for a project, or returns an empty string for a null
 * project.
 */
using System;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.LanguageCloud.Extensions
{
	public static class ILanguageCloudUriHelperExtensions
	{
		public static string GetLanguageCloudSettingsUrl(this ILanguageCloudUriHelper urlHelper, IProject project)
		{
			if (project == null)
			{
				return string.Empty;
			}

			// With the hyphens removed, the Guid's 32 hex digits are cut to the first 24.
			var projectId = project.Guid.ToString().Replace("-", "").Substring(0, 24);
			return urlHelper.GetLocalizedWebpage(string.Format("projects/{0}/settings", projectId));
		}
	}
}
