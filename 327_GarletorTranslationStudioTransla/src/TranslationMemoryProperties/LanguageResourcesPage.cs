using System.Linq;
using System.Windows.Forms.Integration;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Views;

namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryProperties
{
	/// <summary>
	/// Settings page that edits a memory's language resources: its recognizers, word count flags and the languages of
	/// its language resource bundles, shown in the language resource view (without name and description, which the
	/// general page edits) as a template of the memory's own.
	/// </summary>
	public class LanguageResourcesPage : AbstractTranslationMemorySettingsPage
	{
		private WinFormWizardPageHostControl _control;

		/// <summary>
		/// The page's language resource view (a WPF control, held as an object: a field of a WPF type keeps the page
		/// from loading where WPF is missing).
		/// </summary>
		private object _languageResourceView;

		/// <summary>
		/// The memory's language resources as the page edits them.
		/// </summary>
		internal FileBasedLanguageResourcesTemplate LanguageResourcesTemplate { get; private set; }

		public override object GetControl()
		{
			// Built once; later calls return the same host.
			if (_control == null)
			{
				var languageResourceView = new LanguageResourceView
				{
					NameVisible = false,
					DescriptionVisible = false,
					AvailableLanguages = TranslationMemory.SupportedLanguageDirections
						.SelectMany(pair => new[] { pair.SourceCulture, pair.TargetCulture })
						.Distinct()
						.Select(culture => new Language(culture))
						.ToArray(),
					RecognizersReadOnly = Context.ReadOnly,
					WordCountFlagsReadOnly = Context.ReadOnly,
					ResourcesReadOnly = Context.ReadOnly
				};
				_languageResourceView = languageResourceView;
				_control = new WinFormWizardPageHostControl(new ElementHost
				{
					Child = languageResourceView
				});
				ResetToDefaults();
			}
			return _control;
		}

		/// <summary>
		/// Shows the memory's language resources as they are saved.
		/// </summary>
		public override void ResetToDefaults()
		{
			var template = new FileBasedLanguageResourcesTemplate
			{
				Recognizers = TranslationMemory.Recognizers,
				WordCountFlags = TranslationMemory.WordCountFlags
			};
			foreach (LanguageResourceBundle bundle in TranslationMemory.LanguageResourceBundles)
			{
				template.LanguageResourceBundles.Add(bundle.Clone());
			}
			LanguageResourcesTemplate = template;
			if (_languageResourceView != null)
			{
				ShowInView(template);
			}
		}

		private void ShowInView(ILanguageResourcesTemplate template)
		{
			((LanguageResourceView)_languageResourceView).LanguageResourceTemplate = template;
		}

		/// <summary>
		/// Puts the recognizers, word count flags and bundles edited in the memory and saves it: a bundle of a
		/// language taken out goes, one of a language added comes in.
		/// </summary>
		public override void Save()
		{
			if (LanguageResourcesTemplate == null)
			{
				return;
			}
			TranslationMemory.Recognizers = LanguageResourcesTemplate.Recognizers;
			if (LanguageResourcesTemplate.WordCountFlags.HasValue)
			{
				TranslationMemory.WordCountFlags = LanguageResourcesTemplate.WordCountFlags.Value;
			}
			LanguageResourceBundleCollection bundles = TranslationMemory.LanguageResourceBundles;
			bundles.Clear();
			foreach (LanguageResourceBundle bundle in LanguageResourcesTemplate.LanguageResourceBundles)
			{
				bundles.Add(bundle.Clone());
			}

			TranslationMemory.Save();
			// A file-based memory is read again so that the object holds what was written.
			(TranslationMemory as FileBasedTranslationMemory)?.Refresh();
		}

		public override void Dispose()
		{
			if (_control != null)
			{
				_control.Dispose();
				_control = null;
			}
		}
	}
}
