/*
 * Answers whether licensed features are enabled by looking up fixed feature names. The extension
 * methods ask an ILicensingService the caller passes in. The static properties go through
 * IsFeatureActive, which reads the global licensing service. AllowTQA also falls back to grants
 * stored on the current project through OverrideLicenseUtils. GetBannedBatchTasks combines three
 * of those properties into a list of batch task identifiers that the license does not allow.
 */
using System.Collections.Generic;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.Common.Licensing
{
	public static class LicenseUtils
	{
		public static bool AllowsUnlimitedLanguages(this ILicensingService licensingService)
		{
			return licensingService.IsFeatureActive("AllowUnlimitedLanguages");
		}

		public static bool AllowsProjectCreation(this ILicensingService licensingService)
		{
			return licensingService.IsFeatureActive("AllowProjectCreation");
		}

		/// <summary>
		/// True if either the full TQA feature or the package-project TQA feature is active, so
		/// this can be true where the AllowTQA property is false.
		/// </summary>
		public static bool ShowTqa(this ILicensingService licensingService)
		{
			return licensingService.IsFeatureActive("AllowTQA") || licensingService.IsFeatureActive("AllowTQAForPackageProjects");
		}

		public static bool AllowsPackageCreation(this ILicensingService licensingService)
		{
			return licensingService.IsFeatureActive("AllowPackageCreation");
		}

		public static bool AllowOpenDocument
		{
			get
			{
				return IsFeatureActive("AllowOpenDocument");
			}
		}

		public static bool AllowProjectCreation
		{
			get
			{
				return IsFeatureActive("AllowProjectCreation");
			}
		}

		public static bool AllowOpenLocalProject
		{
			get
			{
				return IsFeatureActive("AllowOpenLocalProject");
			}
		}

		public static bool AllowOpenRemoteProject
		{
			get
			{
				return IsFeatureActive("AllowOpenRemoteProject");
			}
		}

		public static bool AllowPublishProject
		{
			get
			{
				return IsFeatureActive("AllowPublishProject");
			}
		}

		public static bool AllowPerfectMatch
		{
			get
			{
				return IsFeatureActive("AllowPerfectMatch");
			}
		}

		public static bool AllowCustomTaskSequences
		{
			get
			{
				return IsFeatureActive("AllowCustomTaskSequences");
			}
		}

		public static bool AllowOpenStudioPackage
		{
			get
			{
				return IsFeatureActive("AllowOpenStudioPackage");
			}
		}

		public static bool AllowTMAdmin
		{
			get
			{
				return IsFeatureActive("AllowTMAdmin");
			}
		}

		public static bool AllowUnlimitedLanguages
		{
			get
			{
				return IsFeatureActive("AllowUnlimitedLanguages");
			}
		}

		public static bool AllowUpdateFromReviewedTarget
		{
			get
			{
				return IsFeatureActive("AllowUpdateFromReviewedTarget");
			}
		}

		public static bool AllowAlignment
		{
			get
			{
				return IsFeatureActive("AllowAlignment");
			}
		}

		public static bool AllowMultipleTranslationMemories
		{
			get
			{
				return IsFeatureActive("AllowMultipleTranslationMemories");
			}
		}

		public static bool AllowServerBasedTranslationMemories
		{
			get
			{
				return IsFeatureActive("AllowServerBasedTranslationMemories");
			}
		}
 
		/// <summary>
		/// A missing global licensing service gives false, so every static property reads as
		/// unlicensed until a service is registered.
		/// </summary>
		private static bool IsFeatureActive(string feature)
		{
			return GlobalServices.LicensingService?.IsFeatureActive(feature) ?? false;
		}

		public static bool AllowTQA
		{
			get
			{
				// The license itself is checked first. The project grant is only a fallback when
				// the license lacks the feature.
				if (IsFeatureActive("AllowTQA"))
				{
					return true;
				}

				// Any failure here counts as not allowed, such as resolving the project service or
				// reading the current project's settings.
				try
				{
					var projectService = Desktop.Platform.PluginManagement.StudioPluginManager.Resolve<TranslationStudio.Api.ProjectManagement.IProjectManagementService>();
					return OverrideLicenseUtils.IsLicenseOverriden("AllowTQA", projectService.CurrentProject);
				}
				catch
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Builds a new list on each call with zero to three entries. For example, a license with
		/// perfect match but without TQA or update-from-reviewed-target gives the Feedback and
		/// Retrofit task ids.
		/// </summary>
		public static List<string> GetBannedBatchTasks()
		{
			var bannedBatchTasks = new List<string>();
			if (!AllowPerfectMatch)
			{
				bannedBatchTasks.Add("Garletor.ProjectApi.AutomaticTasks.PerfectMatch");
			}
			if (!AllowTQA)
			{
				bannedBatchTasks.Add("Garletor.ProjectApi.AutomaticTasks.Feedback");
			}
			if (!AllowUpdateFromReviewedTarget)
			{
				bannedBatchTasks.Add("Garletor.ProjectApi.AutomaticTasks.Retrofit");
			}
			return bannedBatchTasks;
		}
	}
}
