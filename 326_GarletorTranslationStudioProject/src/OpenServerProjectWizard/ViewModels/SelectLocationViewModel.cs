using System;
using System.IO;
using System.Linq;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard.ViewModels
{
    /// <summary>
    /// The open server project wizard's location page: the folder the project is opened into, which must be a full
    /// path to a new or empty folder. It starts on a folder named after the project, in the folder chosen last time
    /// (kept in the wizard's settings), else in the user's documents.
    /// </summary>
    public class SelectLocationViewModel : ViewModelBase, IWizardPageViewModel
    {
        internal const string LastLocationSettingId = "OpenServerProjectLocation";

        private readonly IOpenServerProjectWizardData _data;

        public SelectLocationViewModel(IOpenServerProjectWizardData data)
        {
            _data = data ?? throw new ArgumentNullException(nameof(data));
        }

        public string ProjectName => _data.ServerProject?.Name;

        public string Location
        {
            get => Get(() => Location);
            set => Set(() => Location, value);
        }

        public string ErrorMessage
        {
            get => Get(() => ErrorMessage);
            private set => Set(() => ErrorMessage, value);
        }

        public void Load()
        {
            if (!string.IsNullOrEmpty(_data.ClientLocation))
            {
                Location = _data.ClientLocation;
                return;
            }

            var parent = _data.Settings?.GetSetting(LastLocationSettingId, string.Empty).Value;
            if (string.IsNullOrEmpty(parent))
            {
                parent = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            }
            Location = Path.Combine(parent, FolderName(ProjectName ?? string.Empty));
        }

        public bool Validate()
        {
            var location = Location?.Trim();
            if (string.IsNullOrEmpty(location))
            {
                ErrorMessage = StringResources.OpenServerProjectWizard_SelectLocation_NoLocation;
                return false;
            }
            if (location.IndexOfAny(Path.GetInvalidPathChars()) >= 0 || !Path.IsPathRooted(location))
            {
                ErrorMessage = StringResources.OpenServerProjectWizard_SelectLocation_InvalidLocation;
                return false;
            }
            if (Directory.Exists(location) && Directory.EnumerateFileSystemEntries(location).Any())
            {
                ErrorMessage = string.Format(StringResources.OpenServerProjectWizard_SelectLocation_NotEmpty, location);
                return false;
            }
            ClearErrors();
            return true;
        }

        public void Save()
        {
            var location = Path.GetFullPath(Location.Trim());
            _data.ClientLocation = location;
            var parent = Path.GetDirectoryName(location);
            if (_data.Settings != null && !string.IsNullOrEmpty(parent))
            {
                _data.Settings.GetSetting<string>(LastLocationSettingId).Value = parent;
            }
        }

        public void ClearErrors()
        {
            ErrorMessage = null;
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// The project's name with the characters a folder name can't hold replaced by underscores.
        /// </summary>
        private static string FolderName(string projectName)
        {
            var invalid = Path.GetInvalidFileNameChars();
            return new string(projectName.Select(c => invalid.Contains(c) ? '_' : c).ToArray()).Trim();
        }
    }
}
