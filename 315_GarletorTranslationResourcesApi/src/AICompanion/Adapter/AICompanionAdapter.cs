/*
 * Connects the application's AI companion contract to a plugin's companion from the translation
 * memory API. Each time Settings is read, it is rebuilt by copying the Id and Name of each prompt
 * and connection into local model objects. Search parameters go the other way: the injected
 * converter turns Core BCM documents and fragments into LiteBCM ones. The plugin's LiteBCM result
 * is then converted back to Core twice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Garletor.TranslationResourcesApi.AICompanion.Models;
using Garletor.TranslationResourcesApi.LiteBCM.Converters;

namespace Garletor.TranslationResourcesApi.AICompanion.Adapter
{
	public class AICompanionAdapter : IAICompanion
	{
		private readonly Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.IAICompanion _publicCompanion;
		private readonly ILiteBCMConverters _bcmConverter;

		public AICompanionAdapter(LanguagePlatform.TranslationMemoryApi.AICompanion.IAICompanion publicCompanion, ILiteBCMConverters bcmConverter)
		{
			_publicCompanion = publicCompanion;
			_bcmConverter = bcmConverter;
		}

		public string Name => _publicCompanion.Name;

		/// <summary>
		/// Nothing is cached. Each read calls AdaptSettings and builds new objects, so changing the
		/// returned settings does not change the plugin's own settings.
		/// </summary>
		public AISettings Settings => AdaptSettings();

		private AISettings AdaptSettings()
		{
			// If the companion or its settings is null, the method returns the empty defaults
			// below.
			var sourceSettings = _publicCompanion?.Settings;
			if (sourceSettings == null)
			{
				// Defaults: auto-translate off, no prompt or connection selected, empty lists and
				// zero context segments.
				return new AISettings
				{
					AutoTranslateEnabled = false,
					SelectedPrompt = null,
					SelectedConnection = null,
					Prompts = new List<Prompt>(),
					Connections = new List<Connection>(),
					MaxContextSegments = 0
				};
			}

			return new AISettings
			{
				AutoTranslateEnabled = sourceSettings.AutoTranslateEnabled,
				SelectedPrompt = ConvertPrompt(sourceSettings.SelectedPrompt),
				SelectedConnection = ConvertConnection(sourceSettings.SelectedConnection),
				Prompts = ConvertPrompts(sourceSettings.Prompts),
				Connections = ConvertConnections(sourceSettings.Connections),
				MaxContextSegments = sourceSettings.MaxContextSegments
			};
		}

		private Prompt ConvertPrompt(LanguagePlatform.TranslationMemoryApi.AICompanion.Model.Prompt sourcePrompt)
		{
			if (sourcePrompt == null)
				return null;

			return new Prompt
			{
				Id = sourcePrompt.Id,
				Name = sourcePrompt.Name
			};
		}

		private Connection ConvertConnection(LanguagePlatform.TranslationMemoryApi.AICompanion.Model.Connection sourceConnection)
		{
			if (sourceConnection == null)
				return null;

			return new Connection
			{
				Id = sourceConnection.Id,
				Name = sourceConnection.Name
			};
		}

		/// <summary>
		/// A null source gives an empty list, and null items are dropped. For example, [p1, null,
		/// p2] gives two prompts, so callers can enumerate without checking for nulls.
		/// </summary>
		private List<Prompt> ConvertPrompts(IEnumerable<LanguagePlatform.TranslationMemoryApi.AICompanion.Model.Prompt> sourcePrompts)
		{
			if (sourcePrompts == null)
				return new List<Prompt>();

			return sourcePrompts
				.Where(prompt => prompt != null)
				.Select(ConvertPrompt)
				.ToList();
		}

		private List<Connection> ConvertConnections(IEnumerable<LanguagePlatform.TranslationMemoryApi.AICompanion.Model.Connection> sourceConnections)
		{
			if (sourceConnections == null)
				return new List<Connection>();

			return sourceConnections
				.Where(connection => connection != null)
				.Select(ConvertConnection)
				.ToList();
		}

		public bool DisplaySettingsControl(IWin32Window owner, AISettingsDialogParams dialogParams)
		{
			// The Connection and Prompt sent to the plugin are always created. When nothing is
			// selected, their Id and Name are null rather than the objects themselves being null.
			return _publicCompanion.DisplaySettingsControl(
				owner,
				new LanguagePlatform.TranslationMemoryApi.AICompanion.Model.AISettingsDialogParams
				{
					SelectedConnection = new LanguagePlatform.TranslationMemoryApi.AICompanion.Model.Connection
					{
						Id = dialogParams.SelectedConnection?.Id,
						Name = dialogParams.SelectedConnection?.Name
					},
					SelectedPrompt = new LanguagePlatform.TranslationMemoryApi.AICompanion.Model.Prompt
					{
						Id = dialogParams.SelectedPrompt?.Id,
						Name = dialogParams.SelectedPrompt?.Name
					}
				});
		}

		/// <summary>
		/// Search and its alias User map to the plugin's Search. Any other trigger, including
		/// Navigation and its alias Plugin, maps to Navigation.
		/// </summary>
		public async Task<AISearchResult> SearchAsync(AISearchParams searchParams)
		{
			// Connection, Prompt and SegmentPair are used without null checks, so callers must set
			// them. Only ContextSegmentPairs may be null, and then it is passed on as null.
			var result = await _publicCompanion.SearchAsync(new LanguagePlatform.TranslationMemoryApi.AICompanion.Model.AISearchParams
			{
				Connection = new LanguagePlatform.TranslationMemoryApi.AICompanion.Model.Connection
				{
					Id = searchParams.Connection.Id,
					Name = searchParams.Connection.Name,
				},
				Prompt = new LanguagePlatform.TranslationMemoryApi.AICompanion.Model.Prompt
				{
					Id = searchParams.Prompt.Id,
					Name = searchParams.Prompt.Name
				},
				ContextSegmentPairs = searchParams.ContextSegmentPairs != null ? _bcmConverter.ConvertToLiteDocument(searchParams.ContextSegmentPairs) : null,
				SegmentPair =  _bcmConverter.ConvertToLiteFragment(searchParams.SegmentPair),
				TriggerSource = searchParams.TriggerSource == SearchTriggerSource.Search ? 
					LanguagePlatform.TranslationMemoryApi.AICompanion.Model.SearchTriggerSource.Search : LanguagePlatform.TranslationMemoryApi.AICompanion.Model.SearchTriggerSource.Navigation
			});

			// A null plugin result gives a null AISearchResult. Otherwise the same LiteBCM
			// document is converted twice: with acceptRevisions false for ResultWithRevisions and
			// true for ResultWithoutRevisions.
			return result == null ? null : new AISearchResult()
			{
				ResultWithRevisions = _bcmConverter.ConvertToCoreDocument(result.Result, false),
				ResultWithoutRevisions = _bcmConverter.ConvertToCoreDocument(result.Result, true)
			};
		}
	}
}
