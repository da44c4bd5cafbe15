using System.Xml;

using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.Platform.Interfaces.SystemIO;



namespace Garletor.Desktop.Platform.Implementation.Services
{
	/// <summary>
	/// User profile implementation
	/// </summary>
	internal class UserProfile : IUserProfile
	{
		#region Public properties

		/// <summary>
		/// Gets display name for the user profile.
		/// </summary>
		/// <value>Display name.</value>
		public string Name { get; private set; }

		/// <summary>
		/// The .GarletorUserProfile file path.
		/// </summary>
		public string FilePath { get; internal set; }

		/// <summary>
		/// WellKnownId for default profile.
		/// </summary>
		public string WellKnownId { get; private set; }

		/// <summary>
		/// Gets the profile description.
		/// </summary>
		/// <value>Description of profile.</value>
		public string Description { get; private set; }

		/// <summary>
		/// Returns true if this is a custom profile.
		/// </summary>
		/// <value><c>true</c> if is custom; otherwise, <c>false</c>.</value>
		public bool IsCustom { get; }

		/// <summary>
		/// Gets the settings bundle.
		/// </summary>
		/// <value>The settings bundle.</value>
		public ISettingsBundle Settings { get; }

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="UserProfile"/> class.
		/// </summary>
		/// <param name="filePath">The user profile file path</param>
		/// <param name="settings">The user profile settings</param>
		/// <param name="isCustom">If the user profile is public or private</param>
		/// <param name="file">The file wrapper for file operations</param>
		public UserProfile(string filePath, ISettingsBundle settings, bool isCustom, IFile file)
		{
			IsCustom = isCustom;
			Settings = settings;
			FilePath = filePath;
			// This must run last, because ReadHeader only sets Name, Description and WellKnownId
			// and relies on nothing else.
			ReadHeader(filePath, file);
		}

		#region object overrides

		/// <summary>
		/// Returns the display name associated with this user profile.
		/// </summary>
		/// <returns>Display name.</returns>
		public override string ToString()
		{
			// This may be null if the file's UserProfile element lacks a usable Name.
			return Name;
		}

		#endregion

		#region Private methods

		private void ReadHeader(string filePath, IFile fileWrapper)
		{
			if (fileWrapper.Exists(filePath))
			{
				try
				{
					using (XmlReader reader = XmlReader.Create(filePath))
					{
						if (reader.ReadToFollowing("UserProfile"))
						{
							Name = new LocalizableString(reader.GetAttribute("Name")).Content;
							Description = new LocalizableString(reader.GetAttribute("Description")).Content;
							// This stays null when the element has no WellKnownId attribute. Only a
							// missing file gives "__default".
							WellKnownId = reader.GetAttribute("WellKnownId");
							return;
						}
					}
				}
				catch (XmlException)
				{
				}

				// A malformed file, or one without a UserProfile element, gets the default name; its
				// settings loader falls back the same way.
				Name = StringResources.UserProfile_Default_Name;
				Description = StringResources.UserProfile_Default_Description;
			}
			else
			{
				// When no file exists, the built-in default profile is described, but FilePath
				// still keeps the path that was passed in.
				Name = StringResources.UserProfile_Default_Name;
				Description = StringResources.UserProfile_Default_Description;
				WellKnownId = "__default";
			}
		}

		#endregion
	}
}
