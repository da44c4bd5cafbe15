using Garletor.Core.Settings;
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Interfaces.FileSelection;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI.Command;
using Garletor.Platform.UI.Interfaces;
using Garletor.TranslationStudio.Common;
using System;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Windows.Input;

namespace Garletor.TranslationStudio.LanguageCloud.CloudProjectLocation
{
    /// <summary>
    ///     Provides the view model for the cloud project location dialog.
    /// </summary>
    public class CloudProjectLocationViewModel : ValidationViewModelBase
    {
        private readonly ISettingsGroup _userSettings;
        private readonly ISinglePathSelector _pathSelector;
        private readonly string _defaultProjectLocation = CommonPaths.DefaultProjectsLocation;


        /// <summary>
        ///     Initializes a new instance of the <see cref="CloudProjectLocationViewModel"/> class.
        /// </summary>
        /// <param name="userSettings">The user settings.</param>
        /// <param name="helpCommand">The help command.</param>
        public CloudProjectLocationViewModel(ISettingsGroup userSettings, ICommand helpCommand, ISinglePathSelector commonPathsWrapper)
        {
            _userSettings = userSettings;

            LoadSetting();

            LocationCommand = new RelayCommand(LocationButtonClicked);
            ResetCommand = new RelayCommand(ResetButtonClicked);
            OkCommand = new RelayCommand<ICloseable>(OkButtonClicked);
            HelpCommand = helpCommand;
            _pathSelector = commonPathsWrapper;
        }

        /// <summary>
        ///     Gets the help topic id for this instance.
        /// </summary>
        public string HelpId => "Opening_Cloud_Projects";

        /// <summary>
        ///     Gets a command that opens a dialog in which the location of the project can be specified.
        /// </summary>
        public ICommand LocationCommand { get; }

        /// <summary>
        ///     Gets the command that opens the help topic
        /// </summary>
        public ICommand HelpCommand { get; }

        /// <summary>
        ///     Gets the command executed when the Reset LocationCommand button is clicked.
        /// </summary>
        public ICommand ResetCommand { get; }

        /// <summary>
        ///     Gets the command executed when the OkCommand button is clicked.
        /// </summary>
        public ICommand OkCommand { get; }

        /// <summary>
        ///     Gets or sets the location of the project.
        /// </summary>

        [CustomValidation(typeof(CloudProjectLocationViewModel), nameof(ValidateProjectLocation))]
        public string ProjectLocation
        {
            get => Get(() => ProjectLocation);
            set
            {
                // Only leading whitespace is removed while typing; trailing whitespace is trimmed
                // on OK.
                Set(() => ProjectLocation, value.TrimStart(null));
                // HasErrors is read after Set so it reflects validation of the new value; OK stays
                // disabled while the path is invalid.
                CanFinish = !HasErrors;
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether the user has entered the required information and is allowed to finish.
        /// </summary>
        /// <value><c>true</c> if user has finished; otherwise, <c>false</c>.</value>
        public bool CanFinish
        {
            get => Get(() => CanFinish);
            set => Set(() => CanFinish, value);
        }

        /// <summary>
        ///     Lets the user select the folder where the Language Cloud projects are stored.
        /// </summary>
        private void LocationButtonClicked()
        {
            // The current location is passed so the picker opens there.
            string path = _pathSelector.ShowFolderSelectionDialog(StringResources.ProjectDetailsSettingsPageControl_SelectFolder, ProjectLocation);

            // An empty result means the picker was cancelled, which leaves the current location
            // unchanged.
            if (!string.IsNullOrEmpty(path))
            {
                ProjectLocation = path;
            }
        }

        /// <summary>
        ///     Loads the setting
        /// </summary>
        private void LoadSetting()
        {
            // Falls back to the default projects folder when no location has been saved yet.
            ProjectLocation = _userSettings.GetSetting<string>("CloudProjectLocation", CommonPaths.DefaultProjectsLocation).Value;
    
        }

        /// <summary>
        ///     This event is fired when the OK button is clicked. Any data that needs to be persisted should be persisted here.
        /// </summary>
        public void OkButtonClicked(ICloseable closeableWindow)
        {
            // Trimming goes through the setter, so the value is revalidated before it is saved.
            ProjectLocation = ProjectLocation.Trim();

            var userLocation = _userSettings.GetSetting<string>("CloudProjectLocation");
            // Saved to the user settings before the window closes; a null window still saves the
            // location.
            userLocation.Value = ProjectLocation;

            if (closeableWindow != null)
            {
                closeableWindow.DialogResult = true;
                closeableWindow.Close();
            }
        }

        /// <summary>
        ///     Resets the project location to the default location.
        /// </summary>
        private void ResetButtonClicked()
        {
            ProjectLocation = _defaultProjectLocation;
        }

        /// <summary>
        ///     Validates the project location.
        /// </summary>
        /// <param name="location">The location.</param>
        /// <returns>A <see cref="ValidationResult"/>.</returns>
        public static ValidationResult ValidateProjectLocation(string location)
        {
            // Path checks can throw on malformed input; any exception is reported as the same
            // not-rooted message.
            try
            {
                // Relative paths, or roots such as a missing drive, fail here, e.g. "projects" or
                // "Q:\x" when Q: is absent.
                if (string.IsNullOrEmpty(location) || 
                    !Path.IsPathRooted(location) ||
                    !Directory.Exists(Path.GetPathRoot(location)))
                {
                    return new ValidationResult(StringResources.CloudProjectLocation_Validation_LocationIsRooted);
                }
            }
            catch 
            {
                return new ValidationResult(StringResources.CloudProjectLocation_Validation_LocationIsRooted);
            }

            // Only rooted paths on an existing root reach the general path check.
            if (Validation.IsValidPath(location, out _))
            {
                return ValidationResult.Success;
            }

            return new ValidationResult(StringResources.CloudProjectLocation_Validation_InvalidLocation);
        }
    }
}
