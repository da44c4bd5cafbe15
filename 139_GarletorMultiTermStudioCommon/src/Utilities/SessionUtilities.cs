/*
 * Handles session startup. ExecuteInitialTermbaseLoad chooses between clearing the previous
 * session, restoring it, or returning the stored preference unchanged, and holding Ctrl overrides
 * the preference. A restore loads the saved termbases, reports any load errors, refreshes the
 * termbase list and reactivates the saved active termbase, with an activity bar shown throughout.
 * RestoreStudioSession separately reads the stored editor settings and applies them to the
 * termbase and term services.
 */
using Garletor.MultiTerm.Client.TerminologyProvider.TerminologyProvidersUI;
using Garletor.MultiTerm.Client.UI;
using Garletor.MultiTerm.Core;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Common.Settings;

namespace Garletor.MultiTerm.Studio.Common.Utilities
{
    public static class SessionUtilities
    {
        /// <summary>
        /// Set to true at the start of ExecuteInitialTermbaseLoad, whichever branch then runs.
        /// </summary>
        public static bool DoneInitialTermbaseLoad { get; set; }

        // Use for loading the termbases and other concerns
        // Checks for restore preference
        public static RestoreSessionSetting ExecuteInitialTermbaseLoad()
        {
            DoneInitialTermbaseLoad = true;

            // Equality means Ctrl held on its own; Ctrl+Shift does not match. In that case the
            // saved session is cleared and NoRestore is returned, whatever the stored preference
            // says.
            if (System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Control)
            {
                ClearPreviousSession();

                return RestoreSessionSetting.NoRestore;
            }

            if (GetSessionRestorePreference() == RestoreSessionSetting.Restore)
            {
                RestoreSessionTermbases();

                return RestoreSessionSetting.Restore;
            }

            // Any preference other than Restore is returned unchanged, and no termbases are
            // loaded.
            return GetSessionRestorePreference();
        }
                
        public static RestoreSessionSetting GetSessionRestorePreference()
        {
            return MultiTermServices.SettingsService.GetStartupSettings().RestoreSessionSetting;
        }

        public static void ClearPreviousSession()
        {
            var termbaseSettingsManager = new TermbaseSettingsManager();
            termbaseSettingsManager.ResetTermbaseSettings();
        }

        public static void RestoreSessionTermbases()
        {
            var termbaseSettingsManager = new TermbaseSettingsManager();

            ActivityBar.ShowActivityBar(ResourceLibrary.GetString("Loading_Termbase_List"));

            try
            {
                // Loads the termbases recorded as open in the saved termbase settings and collects
                // any load errors.
                var errors = TermbaseLoader.LoadTermbases(MultiTermServices.TermbaseService.Connector, termbaseSettingsManager.OpenTermbases);
                
                // Errors are displayed, but the refresh and activation still run for the termbases
                // that did load.
                if (errors.Count > 0)
                {
                    TermbaseLoader.DisplayTermbaseErrors(errors);
                }

                MultiTermServices.TermbaseService.RefreshTermbases();

                // Activation is attempted only when the refresh leaves at least one termbase.
                if (MultiTermServices.TermbaseService.Termbases.Count > 0)
                {
                    MultiTermServices.TermbaseService.ActivateTermbase(termbaseSettingsManager.ActiveTermbase);
                }
            }
            finally
            {
                // Runs in the finally block, so the activity bar is hidden even when loading
                // throws.
                ActivityBar.HideActivityBar();
            }
        }

        public static void RestoreStudioSession()
        {
            // Each GetSetting call supplies a fallback: the enum default for the mode and order,
            // false for the flags, and 100 for the zoom.
            var editSettings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup("MultiTerm.Studio.EditorSettingsStudio");

            //keep's search mode
            var currentSearchMode = editSettings.GetSetting("MultiTerm.Studio.EditorSettingsStudioSearchMode", default(tSearchMode));

            //keep's the serach order
            var currentSearchOrder = editSettings.GetSetting("MultiTerm.Studio.EditorSettingsStudioSearchOrder", default(tSearchOrder));

            //keeps that mandatory target termbase flag
            var currentMandatoryTargetTermbase = editSettings.GetSetting("MultiTerm.Studio.EditorSettingsStudioRequireTargetTerm", false);

            //keeps the full form input model setting
            var currentFullFormInputModel = editSettings.GetSetting("MultiTerm.Studio.EditorSettingsStudioFullFormInputModel", false);

            //keeps slow termbase setting
            var currentSlowTermbase = editSettings.GetSetting("MultiTerm.Studio.EditorSettingsStudioSlowTermbase", false);

            //keep's the zoom
            var currentZoom = editSettings.GetSetting("MultiTerm.Studio.EditorSettingsStudioZoom", 100);
            
            // Runs after all stored values are read and before any of them are applied to the
            // services.
            ConnectionSettings.GetConnectionSettings();

            MultiTermServices.TermbaseService.SearchMode = currentSearchMode;
            MultiTermServices.TermbaseService.SearchOrder = currentSearchOrder;
            MultiTermServices.TermbaseService.TargetRequired = currentMandatoryTargetTermbase;
            MultiTermServices.TermbaseService.FullFormInputModel = currentFullFormInputModel;
            MultiTermServices.TermbaseService.SlowTermbase = currentSlowTermbase;
            // The zoom is stored in the application status and also passed to the term service, so
            // both hold the same value, for example 100 when nothing was saved.
            MultiTermServices.TermbaseService.ApplicationStatus.Zoom = currentZoom;
            MultiTermServices.TermService.SetZoom(currentZoom);
        }
    }
}
