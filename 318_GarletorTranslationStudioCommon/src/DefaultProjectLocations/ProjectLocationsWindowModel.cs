/*
 * View model for editing the local, cloud and GroupShare default project folders. It loads the
 * three saved paths from CommonPaths and validates each one on set, recomputing CanFinish. It lets
 * the user browse for a folder or reset all three to the default. On OK, it trims and stores them
 * back and closes the window it was given through SetWindow.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Interfaces.FileSelection;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI.Command;

namespace Garletor.TranslationStudio.Common.DefaultProjectLocations
{
    public class ProjectLocationsWindowModel : ValidationViewModelBase, IProjectLocationsWindowModel
    {
        private readonly ISinglePathSelector _pathSelector;
        /// <summary>
        /// Set by SetWindow. OK still saves while this is null, but then nothing closes.
        /// </summary>
        private Window _window;
        /// <summary>
        /// Read once when the view model is built, and used only by Reset.
        /// </summary>
        private readonly string _defaultProjectLocation = CommonPaths.DefaultProjectsLocation;

        public ProjectLocationsWindowModel(ICommand helpCommand, ISinglePathSelector commonPathsWrapper)
        {
            // Runs before the commands and _pathSelector are assigned. The setters it triggers
            // need only validation, not the picker.
            LoadSetting();
            LocalLocationCommand = new RelayCommand(LocalLocationButtonClicked);
            CloudLocationCommand = new RelayCommand(CloudLocationButtonClicked);
            GroupShareLocationCommand = new RelayCommand(GroupShareLocationButtonClicked);
            ResetCommand = new RelayCommand(ResetButtonClicked);
            OkCommand = new DelegateCommand(OkButtonClicked);
            HelpCommand = helpCommand;
            _pathSelector = commonPathsWrapper;
        }

        public string HelpId { get; } = @"Opening_Cloud_Projects";

        public ICommand LocalLocationCommand { get; }

        public ICommand CloudLocationCommand { get; }

        public ICommand GroupShareLocationCommand { get; }

        public ICommand HelpCommand { get; }

        public ICommand ResetCommand { get; }

        public ICommand OkCommand { get; }

        [CustomValidation(typeof(ProjectLocationsWindowModel), "ValidateProjectLocation")]
        public string LocalProjectLocation
        {

            get { return Get(() => LocalProjectLocation); }
            set
            {
                // Only leading whitespace is trimmed while editing. Trailing spaces are removed
                // only when OK is clicked.
                Set(() => LocalProjectLocation, value.TrimStart());
                // Recomputed after each set from HasErrors, which covers all three properties. An
                // error in any one of them keeps CanFinish false.
                CanFinish = !HasErrors;
            }
        }

        [CustomValidation(typeof(ProjectLocationsWindowModel), "ValidateProjectLocation")]
        public string CloudProjectLocation
        {

            get { return Get(() => CloudProjectLocation); }
            set
            {
                Set(() => CloudProjectLocation, value.TrimStart());
                CanFinish = !HasErrors;
            }
        }

        [CustomValidation(typeof(ProjectLocationsWindowModel), "ValidateProjectLocation")]
        public string GroupShareProjectLocation
        {
            get { return Get(() => GroupShareProjectLocation); }
            set
            {
                Set(() => GroupShareProjectLocation, value.TrimStart());
                CanFinish = !HasErrors;
            }
        }

        /// <summary>
        /// Kept in the base class's property store like the location properties, so its changes go
        /// through Set.
        /// </summary>
        public bool CanFinish
        {
            get { return Get(() => CanFinish); }
            set { Set(() => CanFinish, value); }
        }

        private void LocalLocationButtonClicked()
        {
            var path = _pathSelector.ShowFolderSelectionDialog(StringResources.ProjectDetailsSettingsPageControl_SelectFolder, LocalProjectLocation);
            // An empty or null result, such as a cancelled dialog, leaves the current path
            // unchanged.
            if (!string.IsNullOrEmpty(path))
            {
                LocalProjectLocation = path;
            }
        }

        private void CloudLocationButtonClicked()
        {
            var path = _pathSelector.ShowFolderSelectionDialog(StringResources.ProjectDetailsSettingsPageControl_SelectFolder, CloudProjectLocation);
            if (!string.IsNullOrEmpty(path))
            {
                CloudProjectLocation = path;
            }
        }
        private void GroupShareLocationButtonClicked()
        {
            var path = _pathSelector.ShowFolderSelectionDialog(StringResources.ProjectDetailsSettingsPageControl_SelectFolder, GroupShareProjectLocation);
            if (!string.IsNullOrEmpty(path))
            {
                GroupShareProjectLocation = path;
            }
        }

        private void LoadSetting()
        {
            // Setting the properties runs validation, so invalid saved paths show errors as soon
            // as the dialog opens.
            LocalProjectLocation = CommonPaths.RecentProjectsLocation;
            CloudProjectLocation = CommonPaths.RecentCloudProjectsLocation;
            GroupShareProjectLocation = CommonPaths.RecentGroupShareProjectsLocation;
        }

        public void OkButtonClicked()
        {
            //Remove leading and trailing spaces when user clicks Finish button
            LocalProjectLocation = LocalProjectLocation.Trim();
            // Each assignment goes through the setter again, so validation and CanFinish are
            // refreshed on the trimmed values.
            CloudProjectLocation = CloudProjectLocation.Trim();
            GroupShareProjectLocation = GroupShareProjectLocation.Trim();

            // The trimmed values are written back to CommonPaths, which LoadSetting reads the next
            // time a dialog is built.
            CommonPaths.RecentProjectsLocation = LocalProjectLocation;
            CommonPaths.RecentCloudProjectsLocation = CloudProjectLocation;
            CommonPaths.RecentGroupShareProjectsLocation = GroupShareProjectLocation;
            if (_window != null)
            {
                _window.DialogResult = true;
            }
        }

        private void ResetButtonClicked()
        {
            // All three locations get the same single default folder. Validation runs on each one.
            LocalProjectLocation = _defaultProjectLocation;
            CloudProjectLocation = _defaultProjectLocation;
            GroupShareProjectLocation = _defaultProjectLocation;
        }

        /// <summary>
        /// Called from the window's SetData so that OkButtonClicked can set DialogResult.
        /// </summary>
        public void SetWindow(Window projectLocationsWindow)
        {
            _window = projectLocationsWindow;
        }

        /// <summary>
        /// Example: "Projects\New" is not rooted, and "Q:\Projects" fails if drive Q: is missing.
        /// Both give the rooted-location message. A rooted path on an existing drive then goes to
        /// IsValidPath.
        /// </summary>
        public static ValidationResult ValidateProjectLocation(string location)
        {
            try
            {
                // Only the drive or share root has to exist. The folder itself may be new.
                if (string.IsNullOrEmpty(location) || !Path.IsPathRooted(location) || !Directory.Exists(Path.GetPathRoot(location)))
                {
                    return new ValidationResult(StringResources.ProjectLocation_Validation_LocationIsRooted);
                }
            }
            catch
            {
                // Any exception from the path calls, for instance on malformed text, reports the
                // same message as a non-rooted path.
                return new ValidationResult(StringResources.ProjectLocation_Validation_LocationIsRooted);
            }

            // Is the path valid
            if (!Validation.IsValidPath(location, out string errorMessage))
            {
                // The specific errorMessage from IsValidPath is discarded, and the generic
                // invalid-location text is shown.
                return new ValidationResult(StringResources.ProjectLocation_Validation_InvalidLocation);
            }

            return ValidationResult.Success;
        }
    }
}
