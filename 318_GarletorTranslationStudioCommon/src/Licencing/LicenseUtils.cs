/*
 * Answers whether licensed features are active by passing fixed feature-name strings to the
 * licensing service, and shows licensing provider errors without repeating them. The extension
 * methods query the ILicensingService they are called on. The static properties and
 * IsFeatureActive go through GlobalServices.LicensingService and report false when no service is
 * set. AllowTQA and GetBannedBatchTasks combine these checks with the per-package grant read by
 * OverrideLicenseUtils. The two static fields hold the time and code of the last error and are
 * shared by every caller of ShowLicensingProviderException.
 */
using System;
using System.Collections.Generic;
using Garletor.Common.Licensing.Provider.Core.Exceptions;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Common.Licencing
{
    public static class LicenseUtils
    {
        /// <summary>
        /// Starts at DateTime's default minimum value, so the first error is always more than 60
        /// seconds after it and is shown.
        /// </summary>
        private static DateTime _timeLastLicensingProviderExceptionOccurred;
        private static long? _lastExceptionCode;

        public static void ShowLicensingProviderException(LicensingProviderException ex)
        {
            // An error counts as a repeat only when it has the same code and comes less than 60
            // seconds after the previous error, whether that one was shown or not. The time is
            // updated below even for suppressed repeats, so the window slides: code 5 at 0 s is
            // shown, is suppressed at 30 s and at 80 s (50 s after the last), and is shown again
            // at 150 s. A different code is always shown.
            var duplicateException = (DateTime.Now - _timeLastLicensingProviderExceptionOccurred).TotalSeconds < 60 &&
                                     _lastExceptionCode == ex.ErrorCode;
            _timeLastLicensingProviderExceptionOccurred = DateTime.Now;
            _lastExceptionCode = ex.ErrorCode;

            if (duplicateException)
            {
                // Do not show the same exception as in last 1 minute
                return;
            }

            GlobalServices.MessageService.ShowError(ex.Message);
        }

        /// <summary>
        /// Indicates if the license key allows creating or opening a project with more than two languages
        /// </summary>
        /// <param name="licensingService"></param>
        /// <returns></returns>
        public static bool AllowsUnlimitedLanguages(this ILicensingService licensingService)
        {
            // Calls the given service directly, unlike the static properties below, so there is no
            // false fallback when the service is null.
            return licensingService.IsFeatureActive("AllowUnlimitedLanguages");
        }

        /// <summary>
        /// Indicates if the license key allows the creation of new project
        /// </summary>
        /// <param name="licensingService"></param>
        /// <returns></returns>
        public static bool AllowsProjectCreation(this ILicensingService licensingService)
        {
            return licensingService.IsFeatureActive("AllowProjectCreation");
        }

		public static bool ShowTqa (this ILicensingService licensingService)
		{
			// True when either plain TQA or package-only TQA is licensed; unlike the AllowTQA
			// property, it does not look at the current project's package grant.
			return licensingService.IsFeatureActive ("AllowTQA") || licensingService.IsFeatureActive("AllowTQAForPackageProjects");
		}

		/// <summary>
		/// Indicates if the license key allows the creation of a studio package
		/// </summary>
		/// <param name="licensingService"></param>
		/// <returns></returns>
		public static bool AllowsPackageCreation(this ILicensingService licensingService)
        {
            return licensingService.IsFeatureActive("AllowPackageCreation");
        }

        #region Convenience properties

        public static bool AllowOpenDocument => IsFeatureActive("AllowOpenDocument");
        public static bool AllowProjectCreation => IsFeatureActive("AllowProjectCreation");
        public static bool AllowOpenLocalProject => IsFeatureActive("AllowOpenLocalProject");
        public static bool AllowOpenRemoteProject => IsFeatureActive("AllowOpenRemoteProject");
        public static bool AllowPublishProject => IsFeatureActive("AllowPublishProject");
        public static bool AllowPerfectMatch => IsFeatureActive("AllowPerfectMatch");
        public static bool AllowCustomTaskSequences => IsFeatureActive("AllowCustomTaskSequences");
        public static bool AllowPackageCreation => IsFeatureActive("AllowPackageCreation");
        public static bool AllowOpenStudioPackage => IsFeatureActive("AllowOpenStudioPackage");
        public static bool AllowTMAdmin => IsFeatureActive("AllowTMAdmin");
        public static bool AllowUnlimitedLanguages => IsFeatureActive("AllowUnlimitedLanguages");
        public static bool AllowProjectBatchTasks => IsFeatureActive("AllowProjectBatchTasks");
        public static bool AllowUpdateFromReviewedTarget => IsFeatureActive("AllowUpdateFromReviewedTarget");
        public static bool AllowUnlimitedTranslationUnits => IsFeatureActive("AllowUnlimitedTranslationUnits");
        public static bool AllowAlignment => IsFeatureActive("AllowAlignment");
        public static bool AllowMultipleTranslationMemories => IsFeatureActive("AllowMultipleTranslationMemories");
        public static bool AllowProjectTranslationProviderChanges => IsFeatureActive("AllowProjectTranslationProviderChanges");
        public static bool AllowServerBasedTranslationMemories => IsFeatureActive("AllowServerBasedTranslationMemories");
        public static bool AllowThirdPartyPlugins => IsFeatureActive("AllowThirdPartyPlugins");
        // This method returns true if the license allows modification of the project termbase configuration
        // or if the project is not imported
        public static bool AllowTermbaseConfigurationChanges(IProject project)
        {
            // The feature is read first, and when it is active the project is not consulted. Only
            // when it is inactive does IsImported decide, so a non-imported project still returns
            // true.
            var allowProjectTermbaseConfigurationChanges =  IsFeatureActive("AllowProjectTermbaseConfigurationChanges");
            return allowProjectTermbaseConfigurationChanges || !project.IsImported;
        }
        public static bool IsFeatureActive(string feature)
        {
            // Null-conditional access with a false fallback means every feature counts as inactive
            // when no licensing service is registered.
            return GlobalServices.LicensingService?.IsFeatureActive(feature) ?? false;
        }

        // Check if the current project is a package whose license grants the feature
        public static bool AllowTQA
        {
            get
            {
                if (IsFeatureActive("AllowTQA"))
                {
                    return true;
                }

                // Any exception while reaching the active window, its service or the current
                // project, including one from the package override check, yields false instead of
                // propagating.
                try
                {
                    var projectManagementService = StudioPlatform.Studio.ActiveWindow.ServiceContext.GetService<IProjectManagementService>();

                    return OverrideLicenseUtils.IsLicenseOverriden("AllowTQA", projectManagementService.CurrentProject);
                }
                catch
                {
                    // In case of wrong scenarios of accessing current project
                    return false;
                }
            }
        }
        #endregion

        public static List<string> GetBannedBatchTasks()
        {
            // A new list is built on each call and stays empty when every checked feature is
            // allowed.
            var bannedBatchTasks = new List<string>();

            // Without batch-task licensing, all task ids in ProjectLicenseUtils.BannedTasks are
            // banned, on top of the single tasks checked below.
            if (!AllowProjectBatchTasks)
            {
                bannedBatchTasks.AddRange(ProjectLicenseUtils.BannedTasks);
            }

            if (!AllowPerfectMatch)
            {
               bannedBatchTasks.Add("Garletor.ProjectApi.AutomaticTasks.PerfectMatch");
            }

            // Uses the AllowTQA property, so a package project whose grant includes AllowTQA keeps
            // the Feedback task even without a plain TQA licence.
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
