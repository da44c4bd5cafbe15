using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.TranslationMemoryManager.Controls;

namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryProperties
{
	/// <summary>
	/// The language pairs of a server memory in its properties: its directions listed, others added and some taken
	/// out; the memory on the server gets the directions chosen when the page is saved. At least one must stay.
	/// </summary>
	internal class LanguageDirectionsSettingsPageControl : SelectLanguageDirectionsControlBase
	{
		private ServerBasedTranslationMemoryManagementObject _translationMemoryManagementObject;

		/// <summary>When set, the directions are shown and not edited.</summary>
		public bool ReadOnly
		{
			get => !Enabled;
			set => Enabled = !value;
		}

		public ServerBasedTranslationMemoryManagementObject TranslationMemoryManagementObject
		{
			get => _translationMemoryManagementObject;
			set
			{
				_translationMemoryManagementObject = value;
				LanguageDirections = value.TranslationMemory.LanguageDirections
					.Select(ld => new LanguagePair(ld.SourceLanguage, ld.TargetLanguage)).ToArray();
			}
		}

		/// <summary>
		/// At least one direction is chosen, and none taken out is open for maintenance (its session would be left on
		/// units the server no longer keeps).
		/// </summary>
		public bool ValidateInput()
		{
			if (ReadOnly)
			{
				return true;
			}
			ITranslationMemoryLanguageDirectionManagementObject open = _translationMemoryManagementObject.LanguageDirections.FirstOrDefault(ld =>
				ld.IsOpenForMaintenance && !LanguageDirections.Any(pair => pair.Equals(new LanguagePair(ld.LanguageDirection.SourceLanguage, ld.LanguageDirection.TargetLanguage))));
			if (open != null)
			{
				GlobalServices.MessageService.ShowError(string.Format(StringResources.LanguageDirectionsSettingsPageControl_DirectionOpenForMaintenance, open.Name));
				return false;
			}
			return ValidateChildren();
		}

		/// <summary>
		/// Adds the directions chosen that the memory lacks, takes out those no longer chosen, and saves the memory on
		/// its server; nothing is written when the directions are as they were.
		/// </summary>
		public void UpdateTranslationMemory()
		{
			ServerBasedTranslationMemory translationMemory = _translationMemoryManagementObject.TranslationMemory;
			LanguagePair[] chosen = LanguageDirections;
			ServerBasedTranslationMemoryLanguageDirection[] removed = translationMemory.LanguageDirections
				.Where(ld => !chosen.Any(pair => IsPair(ld, pair)))
				.ToArray();
			LanguagePair[] added = chosen
				.Where(pair => !translationMemory.LanguageDirections.Any(ld => IsPair(ld, pair)))
				.ToArray();
			if (ReadOnly || (removed.Length == 0 && added.Length == 0))
			{
				return;
			}
			foreach (ServerBasedTranslationMemoryLanguageDirection direction in removed)
			{
				translationMemory.LanguageDirections.Remove(direction);
			}
			foreach (LanguagePair pair in added)
			{
				translationMemory.LanguageDirections.Add(new ServerBasedTranslationMemoryLanguageDirection
				{
					SourceLanguage = pair.SourceCulture,
					TargetLanguage = pair.TargetCulture
				});
			}
			translationMemory.Save();
			_translationMemoryManagementObject.RefreshTranslationMemory();
		}

		private static bool IsPair(ServerBasedTranslationMemoryLanguageDirection languageDirection, LanguagePair pair)
		{
			return pair.Equals(new LanguagePair(languageDirection.SourceLanguage, languageDirection.TargetLanguage));
		}
	}
}
