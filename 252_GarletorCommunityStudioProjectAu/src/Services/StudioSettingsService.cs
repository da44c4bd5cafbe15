/*
 * Reads the default source and target languages from the Studio user settings file. The file's
 * first "SettingsBundle" element is parsed once, and the whole bundle and its
 * "TranslatableDocumentEditorSettings" group are cached in fields. Each public method triggers
 * that load first, so the public methods can be called in any order.
 */
using System;
using System.Reflection;
using NLog;
using Garletor.Community.Studio.Project.Automation.Service.Interfaces;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using System.Xml;

namespace Garletor.Community.Studio.Project.Automation.Service.Services
{
	public class StudioSettingsService : IStudioSettingsService
	{
		private const string DefaultSourceLanguageSetting = "DefaultSourceLanguage";
		private const string DefaultTargetLanguageSetting = "DefaultTargetLanguage";
		private readonly ILocation _location;
		private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

		private ISettingsBundle _userSettings;
		private ISettingsGroup _translatableDocumentEditorSettings;

		public StudioSettingsService(ILocation location)
		{
			_location = location;
		}

		private void LoadStudioSettings()
		{
			try
			{
				// Loading is guarded by the group field, so a successful load reads the file only
				// once per instance.
				if (_translatableDocumentEditorSettings == null)
				{
					using (var userSettingsXmlFile = XmlReader.Create(_location.GetStudioUserSettings()))
					{
						// Moves the reader to the first SettingsBundle element; ReadSubtree then
						// restricts deserialization to that element.
						userSettingsXmlFile.ReadToFollowing("SettingsBundle");

						_userSettings = SettingsUtil.DeserializeSettingsBundle(userSettingsXmlFile.ReadSubtree(), null, true);
						_translatableDocumentEditorSettings = _userSettings.GetSettingsGroup("TranslatableDocumentEditorSettings");
					}
				}
			}
			catch (Exception ex)
			{
				// The error is logged and rethrown, so callers see the failure, and the fields
				// stay unset for a later retry.
				_logger.Error($"{MethodInfo.GetCurrentMethod().Name} \n {ex}");
				throw;
			}
		}

		public Language GetDefaultSourceLanguage()
		{
			LoadStudioSettings();

			// "en-us" is used when the group is missing and is passed as the fallback value for
			// the setting lookup.
			var defaultSourceLanguage = new Language("en-us");

			if (_translatableDocumentEditorSettings != null)
			{
				defaultSourceLanguage = _translatableDocumentEditorSettings
					.GetSetting<Language>(DefaultSourceLanguageSetting, defaultSourceLanguage).Value;
			}

			return defaultSourceLanguage;
		}

		public Language GetDefaultTargetLanguage()
		{
			LoadStudioSettings();

			// "de-de" plays the same role for the target language.
			var defaultTargetLanguage = new Language("de-de");

			if (_translatableDocumentEditorSettings != null)
			{
				defaultTargetLanguage = _translatableDocumentEditorSettings
					.GetSetting<Language>(DefaultTargetLanguageSetting, defaultTargetLanguage).Value;
			}

			return defaultTargetLanguage;
		}

		public ISettingsBundle GetUserSettings()
		{
			LoadStudioSettings();

			// Returns the bundle cached by the first successful load.
			return _userSettings;
		}
	}
}
