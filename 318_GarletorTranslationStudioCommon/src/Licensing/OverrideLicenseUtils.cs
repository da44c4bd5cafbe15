/*
 * Decides whether a project's stored license grants unlock a feature that the user's own license
 * lacks; only TQA can be unlocked this way.
 */
using System.Linq;
using Garletor.ProjectApi;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.Common.Licensing
{
	public class OverrideLicenseUtils
	{
		/// <summary>
		/// Check if a license has been overridden by project granted licenses.
		/// </summary>
		public static bool IsLicenseOverriden(string licensedFeature, IProject project)
		{
			if (project == null)
				return false;
			// Grants only count when the license has the package-project TQA feature.
			if (!GlobalServices.LicensingService.IsFeatureActive("AllowTQAForPackageProjects"))
				return false;

			if (licensedFeature == "AllowTQA")
			{
				var packageLicenseInfo = project.Settings.GetSettingsGroup("PackageLicenseInfo");
				var grant = packageLicenseInfo.GetSetting<string>("Grant").Value;
				if (!string.IsNullOrEmpty(grant))
				{
					// Grant is a comma-separated list, and entries must match exactly and
					// case-sensitively. "X,AllowTQA" gives true, but " AllowTQA" with a leading
					// space does not match.
					var grants = grant.Split(',');
					return grants.Any(g => string.Compare(g, "AllowTQA", System.StringComparison.InvariantCulture) == 0);
				}
				return false;
			}
			return false;
		}
	}
}
