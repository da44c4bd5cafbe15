/*
 * Decides whether a package project's own grant list switches on AllowTQA. The override applies
 * only when the licence has AllowTQAForPackageProjects, and only for the AllowTQA feature. The
 * grant list is read from the project's PackageLicenseInfo settings.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using System.Linq;
using Garletor.Core.Settings;

namespace Garletor.TranslationStudio.Common.Licencing
{
    public class OverrideLicenseUtils
    {
        public static bool IsLicenseOverriden(string licensedFeature, IProject project)
        {
            // This method covers the cases that specific features should be activated for a package project
            if (!GlobalServices.LicensingService.IsFeatureActive("AllowTQAForPackageProjects"))
            {
                return false;
            }

            return licensedFeature == "AllowTQA" && AllowTQA(project);
        }

        private static bool AllowTQA(IProject project)
        {
            if (project == null)
            {
                return false;
            }

            ISettingsGroup packagesLicenseInfo = ((IObjectWithSettings)project).Settings.GetSettingsGroup("PackageLicenseInfo");
            string grantedPermissions = packagesLicenseInfo.GetSetting<string>("Grant").Value;
            if (!string.IsNullOrEmpty(grantedPermissions))
            {
                // The Grant value is split on commas without trimming, and each entry is compared
                // case-sensitively with AllowTQA, so "AllowPerfectMatch,AllowTQA" matches while
                // "allowtqa" does not.
                return grantedPermissions.Split(',').Any(grant => string.Compare(grant, "AllowTQA", System.StringComparison.InvariantCulture) == 0);
            }

            return false;
        }
    }
}
