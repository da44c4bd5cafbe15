/*
 * Loads, switches, exports and saves layered settings. A bundle read from UserSettings.xml sits on
 * the current profile's settings, and profiles are built on one shared base bundle. Loading is
 * lazy: the profile and settings properties call EnsureLoaded, which reads the built-in and custom
 * profile files, picks the current profile from CurrentUserProfile.txt and loads the user layer
 * over it. UpdateUserProfiles rewrites the custom profile folder and, when the current profile
 * changes, saves the user layer, records the choice, and reloads that layer over the new profile
 * before raising CurrentUserProfileChanged. Settings are written by FlushUserSettings and when the
 * service stops.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Services;
using Garletor.Versioning;

namespace Garletor.Desktop.Platform.Implementation.Services
{
    /// <summary>
    /// Keeps the user's settings in layers: the user's own settings inherit from the current user
    /// profile, which inherits from the base settings. Built-in profiles are the profile files that
    /// ship beside the application; custom profiles are the user's own, kept in the user's data folder.
    /// </summary>
    internal class UserSettingsService : AbstractService, IUserSettingsService
    {
        /// <summary>
        /// The profile folder name is used twice: once under the user data folder and once beside
        /// the application.
        /// </summary>
        private const string ProfileExtension = ".sdlprofile";
        private const string UserSettingsFileName = "UserSettings.xml";
        private const string CurrentProfileFileName = "CurrentUserProfile.txt";
        private const string ProfilesFolderName = "UserProfiles";

        /// <summary>
        /// Created once with no parent and passed to every UserProfile this class builds; Flatten
        /// stops walking parents when it reaches this bundle.
        /// </summary>
        private readonly ISettingsBundle _baseSettings = SettingsUtil.CreateSettingsBundle(null);
        private UserProfileCollection _builtinUserProfiles;
        private UserProfileCollection _customUserProfiles;
        private IUserProfile _currentUserProfile;
        /// <summary>
        /// Null means nothing is loaded yet; both EnsureLoaded and SaveBaseAndUserSettings test it.
        /// </summary>
        private ISettingsBundle _userSettings;

        public event EventHandler CurrentUserProfileChanged;

        /// <summary>
        /// The folder that holds the user's own settings and custom profiles.
        /// </summary>
        internal static string UserDataFolder
        {
            get { return VersionedPaths.UserAppDataPath; }
        }

        public ISettingsBundle BaseSettings
        {
            get { return _baseSettings; }
        }

        public ISettingsBundle UserSettings
        {
            get
            {
                EnsureLoaded();
                return _userSettings;
            }
        }

        public IUserProfile CurrentUserProfile
        {
            get
            {
                EnsureLoaded();
                return _currentUserProfile;
            }
        }

        public UserProfileCollection BuiltinUserProfiles
        {
            get
            {
                EnsureLoaded();
                return _builtinUserProfiles;
            }
        }

        public UserProfileCollection CustomUserProfiles
        {
            get
            {
                EnsureLoaded();
                return _customUserProfiles;
            }
        }

        public IList<IUserProfile> UserProfiles
        {
            // Builds a new list on each read, with built-in profiles first, so changing it does
            // not change either collection.
            get { return BuiltinUserProfiles.Concat(CustomUserProfiles).ToList(); }
        }

        /// <summary>
        /// Makes the given custom profiles the user's own (copying imported ones into the user's
        /// profile folder, dropping the others) and switches to the given current profile.
        /// </summary>
        public void UpdateUserProfiles(IEnumerable<IUserProfile> userProfiles, IUserProfile currentUserProfile)
        {
            EnsureLoaded();
            string folder = CustomProfilesFolder;
            // The folder must exist before files are copied into it.
            Directory.CreateDirectory(folder);

            var custom = new List<IUserProfile>();
            // Only custom profiles are kept; built-in ones in the argument are ignored.
            foreach (var profile in userProfiles.Where(p => p.IsCustom))
            {
                var kept = profile;
                string target = Path.Combine(folder, Path.GetFileName(profile.FilePath));
                // A profile whose file is not already in the custom folder is copied in,
                // overwriting any file of the same name, and is replaced by a new profile backed
                // by the copy.
                if (!string.Equals(Path.GetFullPath(profile.FilePath), Path.GetFullPath(target), StringComparison.OrdinalIgnoreCase))
                {
                    File.Copy(profile.FilePath, target, true);
                    kept = new UserProfile(target, _baseSettings, true, new Garletor.Desktop.Platform.Implementation.SystemIO.FileWrapper());
                    // If the copied profile was chosen as current, the copy becomes current, so
                    // the stored choice points into the custom folder.
                    if (ReferenceEquals(profile, currentUserProfile))
                    {
                        currentUserProfile = kept;
                    }
                }
                custom.Add(kept);
            }

            // Each previously known custom profile whose file matches none of the kept ones is
            // deleted from disk. For example, old [a, b] and kept [b, c] deletes a's file.
            foreach (var dropped in _customUserProfiles.Where(p => custom.All(c => !SameFile(c, p))))
            {
                File.Delete(dropped.FilePath);
            }

            _customUserProfiles = new UserProfileCollection(custom);

            // The comparison is by reference: passing the current profile object again, or null,
            // leaves the current profile and the user layer as they are.
            if (currentUserProfile != null && !ReferenceEquals(currentUserProfile, _currentUserProfile))
            {
                // The user's values are saved while they still rest on the old profile.
                // LoadUserSettings then reads the same file back over the new profile, so the
                // user's own values carry across the switch.
                SaveBaseAndUserSettings();
                _currentUserProfile = currentUserProfile;
                // Stored so that EnsureLoaded can restore the choice. A file-less profile stores
                // an empty string, which SameFile matches with no profile.
                File.WriteAllText(Path.Combine(UserDataFolder, CurrentProfileFileName), currentUserProfile.FilePath ?? string.Empty);
                _userSettings = LoadUserSettings(_currentUserProfile.Settings);
                CurrentUserProfileChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Writes the user's settings, with the profile they are based on, as a profile file.
        /// </summary>
        public void ExportUserSettings(string profileName, string profileDescription, string filePath)
        {
            EnsureLoaded();
            using (var writer = XmlWriter.Create(filePath, new XmlWriterSettings { Indent = true }))
            {
                writer.WriteStartElement("UserProfile");
                writer.WriteAttributeString("Name", profileName);
                writer.WriteAttributeString("Description", profileDescription);
                // The flattened bundle is written so that the file holds the profile's values as
                // well as the user's own.
                SettingsUtil.SerializeSettingsBundle(writer, Flatten(_userSettings));
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Raised before the settings are written, so parts can put their pending values in.
        /// </summary>
        public event EventHandler FlushingUserSettings;

        public void FlushUserSettings()
        {
            // Handlers run first, so their pending values are in the bundle before it is written.
            FlushingUserSettings?.Invoke(this, EventArgs.Empty);
            SaveBaseAndUserSettings();
        }

        /// <summary>
        /// Whether the manager view is switched on; a user setting, off by default.
        /// </summary>
        public bool IsManagerViewEnabled
        {
            get => UserSettings.GetSettingsGroup("ManagerView").GetSetting("Enabled", false).Value;
            set => UserSettings.GetSettingsGroup("ManagerView").GetSetting("Enabled", false).Value = value;
        }

        /// <summary>
        /// Stores the user's own settings (those not inherited from the profile).
        /// </summary>
        public void SaveBaseAndUserSettings()
        {
            // When nothing was loaded, nothing is written; this also keeps OnStop from triggering
            // a load.
            if (_userSettings == null)
            {
                return;
            }

            Directory.CreateDirectory(UserDataFolder);
            using (var writer = XmlWriter.Create(Path.Combine(UserDataFolder, UserSettingsFileName), new XmlWriterSettings { Indent = true }))
            {
                SettingsUtil.SerializeSettingsBundle(writer, _userSettings);
            }
        }

        protected override void OnStop()
        {
            // Settings are written when the service stops, but only if they were ever loaded.
            SaveBaseAndUserSettings();
        }

        private static string CustomProfilesFolder
        {
            get { return Path.Combine(UserDataFolder, ProfilesFolderName); }
        }

        private static string BuiltinProfilesFolder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ProfilesFolderName); }
        }

        private void EnsureLoaded()
        {
            if (_userSettings != null)
            {
                return;
            }

            _builtinUserProfiles = new UserProfileCollection(ReadProfiles(BuiltinProfilesFolder, false));
            _customUserProfiles = new UserProfileCollection(ReadProfiles(CustomProfilesFolder, true));

            string currentPath = null;
            string currentFile = Path.Combine(UserDataFolder, CurrentProfileFileName);
            if (File.Exists(currentFile))
            {
                // Trimmed so that surrounding whitespace or a trailing newline does not spoil the
                // path comparison.
                currentPath = File.ReadAllText(currentFile).Trim();
            }

            // Without a stored choice (or when its file is gone) the first built-in profile is used, else
            // the default profile that has no file.
            _currentUserProfile = _builtinUserProfiles.Concat(_customUserProfiles).FirstOrDefault(p => SameFile(p.FilePath, currentPath))
                ?? _builtinUserProfiles.FirstOrDefault()
                ?? new UserProfile(string.Empty, _baseSettings, false, new Garletor.Desktop.Platform.Implementation.SystemIO.FileWrapper());
            _userSettings = LoadUserSettings(_currentUserProfile.Settings);
        }

        private List<IUserProfile> ReadProfiles(string folder, bool isCustom)
        {
            var profiles = new List<IUserProfile>();
            if (Directory.Exists(folder))
            {
                // Files are sorted by name, ignoring case. The first built-in profile, which is
                // the fallback choice in EnsureLoaded, therefore does not depend on the order the
                // file system returns.
                foreach (var file in Directory.GetFiles(folder, "*" + ProfileExtension).OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
                {
                    profiles.Add(new UserProfile(file, _baseSettings, isCustom, new Garletor.Desktop.Platform.Implementation.SystemIO.FileWrapper()));
                }
            }

            return profiles;
        }

        private static ISettingsBundle LoadUserSettings(ISettingsBundle profileSettings)
        {
            string file = Path.Combine(UserDataFolder, UserSettingsFileName);
            if (File.Exists(file))
            {
                try
                {
                    using (var reader = XmlReader.Create(file))
                    {
                        // The stored user values are read as a layer whose parent is the profile's
                        // bundle.
                        return SettingsUtil.DeserializeSettingsBundle(reader, profileSettings, false);
                    }
                }
                catch (Exception ex)
                {
                    // An unreadable file is logged rather than thrown, and loading continues with
                    // an empty user layer.
                    GlobalServices.LoggingService.GetLogger(typeof(IUserSettingsService).Name).Error("Error loading user settings: " + file, ex);
                }
            }

            // Reached when the file is missing or could not be read: an empty user layer over the
            // profile.
            return SettingsUtil.CreateSettingsBundle(profileSettings, false);
        }

        /// <summary>
        /// A bundle with the user's settings over those of the profile, so that an exported profile
        /// stands on its own.
        /// </summary>
        private ISettingsBundle Flatten(ISettingsBundle userSettings)
        {
            var layers = new List<ISettingsBundle>();
            // Walks from the user layer up through its parents, stopping before the base bundle or
            // at the top of the chain. Inserting at index 0 puts the topmost layer first; for user
            // over profile over base, the list is [profile, user].
            for (var bundle = userSettings; bundle != null && bundle != _baseSettings; bundle = bundle.Parent)
            {
                layers.Insert(0, bundle);
            }

            var flat = SettingsUtil.CreateSettingsBundle(null);
            foreach (var layer in layers)
            {
                foreach (var groupId in layer.GetSettingsGroupIds())
                {
                    // Layers are imported in order, from the profile down to the user's layer, one
                    // group at a time into the parentless bundle.
                    flat.GetSettingsGroup(groupId).ImportSettings(layer.GetSettingsGroup(groupId));
                }
            }

            return flat;
        }

        private static bool SameFile(IUserProfile a, IUserProfile b)
        {
            return SameFile(a.FilePath, b.FilePath);
        }

        private static bool SameFile(string a, string b)
        {
            // Null or empty paths never match, so the file-less default profile equals no other
            // profile. Otherwise, full paths are compared ignoring case, so relative and absolute
            // forms of the same file match.
            return !string.IsNullOrEmpty(a) && !string.IsNullOrEmpty(b)
                && string.Equals(Path.GetFullPath(a), Path.GetFullPath(b), StringComparison.OrdinalIgnoreCase);
        }
    }
}
