/*
 * Holds one target language's ProviderConfiguration and runs the auto-correct engine against it.
 * The configuration comes from the configuration manager through LoadConfiguration, LoadState or
 * ResetState. One of these must run before AutoCorrect or SerializeState, and the factory calls
 * LoadConfiguration. Each AutoCorrect call turns the current configuration into a fresh settings
 * model and operation list, so a changed configuration applies on the next call. SaveConfiguration
 * persists through the manager and then raises StateChanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.TranslationStudio.AutoCorrect.Api;
using Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure;
using Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure.Operations;
using Garletor.TranslationStudio.AutoCorrect.Configuration;
using Garletor.TranslationStudio.AutoCorrect.SettingsManagement;

namespace Garletor.TranslationStudio.AutoCorrect.Provider
{
	/// <summary>
	/// Corrects text of one target language with the operations its configuration turns on.
	/// </summary>
	internal class LanguageAutoCorrectProvider : ILanguageAutoCorrectProvider
	{
		private readonly IAutoCorrectEngine _engine;
		private readonly IProviderConfigurationManager _configurationManager;
		/// <summary>
		/// Null until one of the loading methods runs; it is replaced whole, never edited here.
		/// </summary>
		private ProviderConfiguration _configuration;

		public LanguageAutoCorrectProvider(CultureInfo targetLanguage, IAutoCorrectEngine engine, IProviderConfigurationManager configurationManager)
		{
			TargetLanguage = targetLanguage;
			_engine = engine;
			_configurationManager = configurationManager;
		}

		public CultureInfo TargetLanguage { get; }

		public IAutoCorrectProviderConfiguration Configuration => _configuration;

		public event EventHandler<IAutoCorrectProviderConfiguration> StateChanged;

		public AutoCorrectResult AutoCorrect(string text, int cursorPosition)
		{
			var settings = ToSettingsModel(_configuration);
			var result = _engine.ExecuteOn(text, cursorPosition, GetOperations(settings));
			// A null engine result passes through as null. Otherwise its fields are copied into
			// the API's result type.
			return result == null
				? null
				: new AutoCorrectResult(result.Text, result.StartOffset, result.EndOffset, result.KeepCursorPosition, result.KeepCursorDistance);
		}

		public string SerializeState() => _configurationManager.SaveAsString(_configuration);

		public void LoadState(string providerState)
		{
			// If the manager returns null for the given state string, this falls back to the same
			// load that LoadConfiguration does.
			_configuration = _configurationManager.LoadState(providerState) ?? _configurationManager.Load(false);
		}

		public string ResetState()
		{
			// Loads with the flag set and returns the new state serialized, so the caller can
			// store it in place of the old one.
			_configuration = _configurationManager.Load(true);
			return SerializeState();
		}

		public void LoadConfiguration()
		{
			_configuration = _configurationManager.Load(false);
		}

		public void SaveConfiguration()
		{
			_configurationManager.Save(_configuration);
			// Raised after saving, so handlers see a configuration that is already persisted.
			StateChanged?.Invoke(this, _configuration);
		}

		/// <summary>
		/// The operations the settings turn on; the dictionary replacement runs inside the composite operation,
		/// which passes its result on to the others.
		/// </summary>
		private IEnumerable<IAutoCorrectOperation> GetOperations(AutoCorrectSettingsModel settings)
		{
			// The composite is built first because the list below must contain it, and it must
			// then receive the final list.
			var composite = new CompositeOperation(settings, _engine);
			var operations = new List<IAutoCorrectOperation>
			{
				new CorrectCapsLock(settings),
				new CorrectTwoInitialCaps(settings),
				new CorrectSentenceCaps(settings),
				new ReplaceQuotes(settings),
				new ReplaceWithEmoji(settings),
				composite
			}.Where(operation => operation.ShouldExecute).ToList();
			// This is set after filtering, so the composite sees only the operations that will
			// run, in list order. That includes the composite itself, since it stays in the list
			// only when its own ShouldExecute is true.
			composite.SupportedOperations = operations;
			return operations;
		}

		private static AutoCorrectSettingsModel ToSettingsModel(ProviderConfiguration configuration)
		{
			// Missing sections and lists become empty defaults. A configuration with nothing set
			// therefore yields every correction off, quotes off and no entries.
			var autoCorrect = configuration.AutoCorrectSettings ?? new Configuration.Model.AutoCorrectSettings();
			var entries = new Dictionary<string, string>();
			foreach (var entry in autoCorrect.AutoCorrectEntries ?? new List<Configuration.Model.AutoCorrectEntry>())
			{
				// A later entry overwrites an earlier one with the same source: entries teh→the
				// and then teh→then give teh→then.
				entries[entry.Source] = entry.Target;
			}
			// The exception lists become HashSets with the default case-sensitive comparer, so
			// duplicate words collapse. AutoCorrectUserException starts empty on every call.
			return new AutoCorrectSettingsModel
			{
				LCID = configuration.TargetLanguageCode,
				LanguageCode = configuration.TargetLanguageName,
				CorrectTwoInitialCaps = autoCorrect.CorrectTwoInitialCaps,
				CorrectSentenceCaps = autoCorrect.CorrectSentenceCaps,
				CorrectCapsLock = autoCorrect.CorrectCapsLock,
				AutoFormatReplaceQuotes = configuration.AutoFormatSettings?.ReplaceQuotes ?? false,
				ReplaceTextAsYouType = autoCorrect.ReplaceTextAsYouType,
				ReplaceEmoji = autoCorrect.ReplaceEmoji,
				AutoCorrectEntries = entries,
				TwoInitialCapsExceptions = new HashSet<string>(autoCorrect.TwoInitialCapsExceptions ?? new List<string>()),
				FirstLetterExceptions = new HashSet<string>(autoCorrect.SentenceCapsExceptions ?? new List<string>()),
				OtherExceptions = new HashSet<string>(autoCorrect.OtherExceptions ?? new List<string>()),
				AutoCorrectUserException = new Dictionary<string, string>()
			};
		}
	}
}
