using System;
using System.Xml;
using Garletor.Core.Globalization;
using Garletor.ProjectApi.Implementation.Xml;

namespace Garletor.ProjectApi.Implementation
{
	#region "SettingsGroup"

	/// <summary>
	/// The settings group class.
	/// </summary>
	public class SettingsGroup : AbstractServerItem, ISettingsGroup
	{
		// ------------------------------------------------------------------
		// Constants
		// ------------------------------------------------------------------

		/// <summary>
		/// The name of the user defined setting.
		/// </summary>
		private const string USER_DEFINED_SETTINGS = "UserDefinedSettings";

		/// <summary>
		/// The xml which indicates that no user defined settings are defined.
		/// </summary>
		private const string NO_USER_DEFINED_SETTINGS =
			"<UserDefinedSettings />";


		// xml setting names

		/// <summary>
		/// The name of the TranslationMemorySettings setting.
		/// </summary>
		private const string TRANSLATIONMEMORYSETTINGS_NAME = "TranslationMemorySettings";

		/// <summary>
		/// The name of the TermbaseSettings setting.
		/// </summary>
		private const string TERMBASESETTINGS_NAME = "TermbaseSettings";

		/// <summary>
		/// The name of the StaggerSettings setting.
		/// </summary>
		private const string STAGGERSETTINGS_NAME = "StaggerSettings";

		/// <summary>
		/// The name of the ContextTmSettings setting.
		/// </summary>
		private const string CONTEXTTMSETTINGS_NAME = "ContextTmSettings";

		// ------------------------------------------------------------------
		// Member variables
		// ------------------------------------------------------------------

		/// <summary>
		/// The settings scope.
		/// </summary>
		private SettingsScope _settingsScope;

		/// <summary>
		/// The project.
		/// </summary>
		private Project _project;

		/// <summary>
		/// The XML settings group.
		/// </summary>
		private Garletor.ProjectApi.Implementation.Xml.SettingsGroup _xmlSettingsGroup;

        /// <summary>
        /// The target language.
        /// </summary>
        private Language _targetLanguage;

		/// <summary>
		/// The read only flag.
		/// </summary>
		private bool _isReadOnly;

		// ------------------------------------------------------------------
		// Constructors
		// ------------------------------------------------------------------

		/// <summary>
		/// Constructor used when creating instances of the class from already defined settings.
		/// </summary>
		/// <param name="server">The server that stores the settings group.</param>
		/// <param name="settingsScope">The settings scope.</param>
		/// <param name="xmlSettingsGroup">The XML settings group.</param>
		/// <param name="isReadOnly">The read only flag.</param>
		internal SettingsGroup(Server server, SettingsScope settingsScope, Garletor.ProjectApi.Implementation.Xml.SettingsGroup xmlSettingsGroup, bool isReadOnly)
			: this(server, settingsScope, null, xmlSettingsGroup, isReadOnly)
		{
		}

		/// <summary>
		/// Constructor used when creating instances of the class from already defined settings.
		/// </summary>
		/// <param name="server">The server that stores the settings group.</param>
		/// <param name="settingsScope">The settings scope.</param>
		/// <param name="project">The project.</param>
		/// <param name="xmlSettingsGroup">The XML settings group.</param>
		/// <param name="isReadOnly">The read only flag.</param>
		internal SettingsGroup(Server server, SettingsScope settingsScope, Project project, Garletor.ProjectApi.Implementation.Xml.SettingsGroup xmlSettingsGroup, bool isReadOnly)
			: this(server, settingsScope, project, new Language(0), xmlSettingsGroup, isReadOnly)
		{
		}

        /// <summary>
        /// Constructor used when creating instances of the class from already defined settings.
        /// </summary>
        /// <param name="server">The server that stores the settings group.</param>
        /// <param name="settingsScope">The settings scope.</param>
        /// <param name="project">The project.</param>
        /// <param name="targetLanguage">The target language.</param>
        /// <param name="xmlSettingsGroup">The XML settings group.</param>
		/// <param name="isReadOnly">The read only flag.</param>
		internal SettingsGroup(Server server, SettingsScope settingsScope, Project project, Language targetLanguage,
			Garletor.ProjectApi.Implementation.Xml.SettingsGroup xmlSettingsGroup, bool isReadOnly)
			: base(server)
		{
			// The target language is Language(0) unless the caller passes one. The read-only flag
			// is only stored here.
			_settingsScope = settingsScope;
			_project = project;
            _targetLanguage = targetLanguage;
			_xmlSettingsGroup = xmlSettingsGroup;
			_isReadOnly = isReadOnly;
		}

		// ------------------------------------------------------------------
		// Properties
		// ------------------------------------------------------------------

		/// <summary>
		/// Gets the project.
		/// </summary>
		public IProject Project
		{
			get { return _project; }
		}

        /// <summary>
        /// Gets the target language.
        /// </summary>
		public Language TargetLanguage
		{
			get { return _targetLanguage; }
		}

		/// <summary>
		/// Gets the files.
		/// </summary>
		public ITranslatableFile[] Files
		{
			get { throw new Exception("The method or operation is not implemented."); }
		}

		/// <summary>
		/// Gets the name of the group.
		/// </summary>
		public string Name
		{
			get { return _xmlSettingsGroup.Name; }
		}

		/// <summary>
		/// Gets the scope of the group.
		/// </summary>
		public SettingsScope Scope
		{
			get { return _settingsScope; }
		}

		/// <summary>
		/// Gets or sets the TM settings.
		/// </summary>
		public string TranslationMemorySettingsXml
		{
			get
			{
				// This getter and the ones below read the named setting's root element, so each
				// returns one XML element as a string.
				return _xmlSettingsGroup.GetSetting(TRANSLATIONMEMORYSETTINGS_NAME).Any.OuterXml;
			}
			set
			{
				// This setter and the ones below replace the whole root element of the setting.
				// Nothing is merged with the old content.
				UpdateSettingFromXml(_xmlSettingsGroup.GetSetting(TRANSLATIONMEMORYSETTINGS_NAME), value);
			}
		}

		/// <summary>
		/// Gets or sets the termbase settings.
		/// </summary>
		public string TermbaseSettingsXml
		{
			get { return _xmlSettingsGroup.GetSetting(TERMBASESETTINGS_NAME).Any.OuterXml; }
			set { UpdateSettingFromXml(_xmlSettingsGroup.GetSetting(TERMBASESETTINGS_NAME), value); }
		}


		/// <summary>
		/// Gets or sets the stagger settings.
		/// </summary>
		public string StaggerSettingsXml
		{
			get { return _xmlSettingsGroup.GetSetting(STAGGERSETTINGS_NAME).Any.OuterXml; }
			set { UpdateSettingFromXml(_xmlSettingsGroup.GetSetting(STAGGERSETTINGS_NAME), value); }
		}

		/// <summary>
		/// Gets or sets the context TM settings.
		/// </summary>
		public string ContextTmSettingsXml
		{
			get { return _xmlSettingsGroup.GetSetting(CONTEXTTMSETTINGS_NAME).Any.OuterXml; }
			set { UpdateSettingFromXml(_xmlSettingsGroup.GetSetting(CONTEXTTMSETTINGS_NAME), value); }
		}

		// ------------------------------------------------------------------
		// Methods
		// ------------------------------------------------------------------

		/// <summary>
		/// Gets the user defined settings xml.
		/// </summary>
		/// <param name="name">The setting name.</param>
		public string GetUserDefinedSettingsXml(string name)
		{
		    // Names are compared with ==, so the match is exact and case-sensitive. The first
		    // setting with the name wins.
		    foreach (Xml.Setting xmlSetting in _xmlSettingsGroup.Setting)
			{
				if (xmlSetting.Name == name)
                {
					return xmlSetting.Any.OuterXml;	
                }
			}
			// Returns null when no setting has this name. It does not return the empty
			// UserDefinedSettings element.
			return null;
		}

		/// <summary>
		/// Sets the user defined settings xml.
		/// </summary>
		/// <param name="name">The setting name.</param>
		///	<param name="xmlValue">The setting xml value.</param>
		public void SetUserDefinedSettingsXml(string name, string xmlValue)
		{
			// An existing setting with the same name is overwritten in place, so repeated calls
			// never create duplicates.
			foreach (Xml.Setting xmlSetting in _xmlSettingsGroup.Setting)
			{
				if (xmlSetting.Name == name)
				{
					UpdateSettingFromXml(xmlSetting, xmlValue);
					return;
				}
			}
			Xml.Setting setting = new Xml.Setting();
			setting.Name = name;
			// The XML is parsed before the new setting is added to the group. Malformed XML throws
			// here and leaves the group without a half-built entry.
			UpdateSettingFromXml(setting, xmlValue);
			_xmlSettingsGroup.Setting.Add(setting);
		}

		/// <summary>
		/// Creates an XML representation of a settings group.
		/// </summary>
		/// <returns>The XML representation of the settings group.</returns>
		public string ToXml()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Updates the settings group with the XML representation passed in.
		/// </summary>
		/// <param name="xml">The xml.</param>
		public void SetFromXml(string xml)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Gets the guid.
		/// </summary>
		internal Guid Guid
		{
			get { return _xmlSettingsGroup.Guid; }
		}

		/// <summary>
		/// Gets the XML settings group.
		/// </summary>
		internal Garletor.ProjectApi.Implementation.Xml.SettingsGroup XmlSettingsGroup
		{
			// This exposes the live object, so changes made through it show up in this group.
			// GetXmlSettingsGroupCopy hands out Copy() instead.
			get { return _xmlSettingsGroup; }
		}

		/// <summary>
		/// Updates the setting from an xml string.
		/// </summary>
		/// <param name="setting">The setting.</param>
		/// <param name="xml">The xml.</param>
		private void UpdateSettingFromXml(Garletor.ProjectApi.Implementation.Xml.Setting setting, string xml)
		{
			// Each call parses into a new XmlDocument, and the setting keeps that document's root
			// element.
			XmlDocument document = new XmlDocument();
			// LoadXml throws XmlException on malformed input. The assignment below then never
			// runs, so the setting keeps its old element.
			document.LoadXml(xml);
			setting.Any = document.DocumentElement;
		}

		/// <summary>
		/// Gets the XML settings group copy.
		/// </summary>
		/// <returns>The XML settings group copy.</returns>
		internal Garletor.ProjectApi.Implementation.Xml.SettingsGroup GetXmlSettingsGroupCopy()
		{
			return _xmlSettingsGroup.Copy();
		}

		#endregion
	}
}
