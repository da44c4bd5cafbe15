/*
 * Represents one user profile file. The constructor reads only the header attributes (name,
 * description, well-known id) at once. The full settings bundle is deserialized on first access to
 * Settings and then cached. Both reads fall back rather than throw. A missing file yields the
 * default name and description with the well-known id "__default". An unreadable file logs the
 * error, is copied to a .bak file beside it, and yields a fresh bundle chained to the parent
 * settings.
 */
using System;
using System.IO;
using System.Xml;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Services
{
    class UserProfile : IUserProfile
    {
		private string _filePath;
		private ISettingsBundle _parentSettings;
		private bool _isCustom;
		private string _name;
        private string _description;
        private string _wellKnownId;
        /// <summary>
        /// Null until Settings is first read; afterwards the cached bundle is returned even if
        /// FilePath changes.
        /// </summary>
        private ISettingsBundle _lazySettingsBundle;


		public UserProfile(string filePath, ISettingsBundle parentSettings, bool isCustom)
		{
			_filePath = filePath;
			_parentSettings = parentSettings;
			_isCustom = isCustom;

			ReadHeader();
        }


		//======================================================================
		// IUserProfile implementation

        public string Name
        {
            get { return _name; }
        }

		public string FilePath
		{
			get { return _filePath; }
			// Changing the path does not re-read the header, so name, description and id stay
			// those of the original file.
			set { _filePath = value; }
		}
				
		public string WellKnownId
		{
			get { return _wellKnownId; }
		}

		public string Description
		{
			get { return _description; }
		}

		public bool IsCustom
		{
			get { return _isCustom; }
		}

		public ISettingsBundle Settings
		{
			get
			{
				if (_lazySettingsBundle == null)
				{
					_lazySettingsBundle = LoadSettings();
				}
				return _lazySettingsBundle;
			}
		}


		//======================================================================

		private ISettingsBundle LoadSettings()
		{
			if (File.Exists(_filePath))
			{
				try
				{
					using (XmlReader xmlReader = XmlReader.Create(_filePath))
					{
						// Move to the element where we expect the settings bundle to be.
						xmlReader.ReadToFollowing("SettingsBundle");
						// ReadSubtree limits the deserializer to the SettingsBundle element and
						// its children, with the parent settings passed along.
						return SettingsUtil.DeserializeSettingsBundle(xmlReader.ReadSubtree(), _parentSettings, true);
					}
				}
				catch (Exception ex)
				{
					GlobalServices.LoggingService.GetLogger(typeof(Platform.Services.IUserSettingsService).Name).Error("Error loading user profile: " + _filePath, ex);

					// Create a backup of the profile then carry on, returning default settings for now.
					try
					{
						string backupPath = _filePath + ".bak";
						GlobalServices.LoggingService.GetLogger(typeof(Platform.Services.IUserSettingsService).Name).Info("Creating backup of user profile: " + backupPath);

						// Overwrite is true, so a later load failure replaces any earlier backup.
						File.Copy(_filePath, backupPath, true);
					}
					catch (Exception ex2)
					{
						GlobalServices.LoggingService.GetLogger(typeof(Platform.Services.IUserSettingsService).Name).Error("Failed to mae backup of invalid user profile.", ex2);
					}
				}
			}

			// Reached when the file is missing or failed to load; the new bundle still has the
			// parent settings.
			return SettingsUtil.CreateSettingsBundle(_parentSettings, true);
		}

        private void ReadHeader()
        {
			if (File.Exists(_filePath))
			{
				bool headerRead = false;
				try
				{
					using (XmlReader reader = XmlReader.Create(_filePath))
					{
						// Find the profile root element.
						if (reader.ReadToFollowing("UserProfile"))
						{
							// Localized strings...
							_name = new LocalizableString(reader.GetAttribute("Name")).Content;
							_description = new LocalizableString(reader.GetAttribute("Description")).Content;

							// Get the well-known Id. This is in the root element.
							_wellKnownId = reader.GetAttribute("WellKnownId");
							// Set only after all three attributes are read, so an exception midway
							// still leads to the default name and description below.
							headerRead = true;
						}
					}
				}
				catch (Exception ex)
				{
					GlobalServices.LoggingService.GetLogger(typeof(Platform.Services.IUserSettingsService).Name).Error("Error reading user profile header: " + _filePath, ex);
				}

				// Unlike the missing-file case, a failed read leaves the well-known id unassigned
				// rather than "__default".
				if (!headerRead)
				{
					_name = StringResources.UserProfile_Default_Name;
					_description = StringResources.UserProfile_Default_Description;
				}
			}
			else
			{
				_name = StringResources.UserProfile_Default_Name;
				_description = StringResources.UserProfile_Default_Description;
				_wellKnownId = "__default";
			}
        }

        /// <summary>
        /// The profile appears as its display name wherever it is converted to a string.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
