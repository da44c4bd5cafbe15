using System.Resources;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Controls
{
    /// <summary>
    /// A class to support the creation of the AssignmentFilesPage on the Finish Up Assignment wizard, and the TargetSelectionPage
    /// of the the Project Information dialog.
    /// </summary>
    internal class AssignmentFilePhase
    {
        #region Properties

        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the localized name of the project workflow phase name.
        /// </summary>
        public string DisplayName
        {
            // Computed again on each read, so it follows changes to Name and to the current UI
            // culture.
            get { return GetDisplayName(Name); }
        }

        #endregion

        #region Constructors and Destructors

        public AssignmentFilePhase(string name)
        {
            Name = name;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Looks up the resource key "Phase_" plus the phase name. For example, "Review" looks up
        /// "Phase_Review".
        /// </summary>
        public static string GetDisplayName(string phaseName)
        {
            string localizationKey = "Phase_" + phaseName;
            var displayName = StringResources.ResourceManager.GetString(localizationKey);

            // A missing or empty resource string falls back to the raw name. A null name then
            // gives null.
            if (string.IsNullOrEmpty(displayName))
            {
                // Fall back to (untranslated) phase name so at least we
                // distinguish between different phases in the UI.
                displayName = phaseName;
            }

            return displayName;
        }

        /// <summary>
        /// List and combo box controls show this text, so items appear under their localized names.
        /// </summary>
        public override string ToString()
        {
            return DisplayName;
        }

        #endregion
    }
}
