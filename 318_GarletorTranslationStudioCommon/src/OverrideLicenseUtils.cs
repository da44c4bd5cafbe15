/*
 * Decides whether the "AllowTQA" feature is granted by a project's package license settings. This
 * applies only while the licensing service reports "AllowTQAForPackageProjects" as active.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using System;
using System.Linq;

namespace Garletor.TranslationStudio.Common
{
	public class OverrideLicenseUtils
	{
		public static bool IsLicenseOverriden(string licensedFeature, IProject project)
		{
			// This check runs first, so project settings are never read while the feature is
			// inactive.
			if(!GlobalServices.LicensingService.IsFeatureActive("AllowTQAForPackageProjects"))
			{
				return false;
			}

			return licensedFeature == "AllowTQA" && AllowTQA(project);
		}

		private static bool AllowTQA(IProject project)
		{
			if(project == null)
			{
				return false;
			}

			var packageLicenseGroup = project.Settings.GetSettingsGroup("PackageLicenseInfo");
			var grant = packageLicenseGroup.GetSetting<string>("Grant").Value;

			if(string.IsNullOrEmpty(grant))
			{
				return false;
			}

			// Grant is split on commas, and each entry must match exactly and case-sensitively:
			// "Review,AllowTQA" passes, but "Review, AllowTQA" fails because of the leading space.
			return grant.Split(',').Any(g => string.Compare(g, "AllowTQA", StringComparison.InvariantCulture) == 0);
		}
	}
}
