/*
 * Builds the request description for translating one task file: its source and target languages,
 * the server-based translation memories it uses with their penalties, and translation options read
 * from the file's settings. Build calls the three getters, and each one reads through _taskFile.
 * The options step maps the settings enums onto the request enums and flattens filter expression
 * trees into lists of distinct fields. The credential store is used only when resolving the
 * providers in the cascade.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Model;
using Garletor.ProjectApi.Settings;

namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze
{
	public class TranslableFileInfoBuilder
	{
		private readonly IExecutingTaskFile _taskFile;
        private readonly LanguagePlatform.TranslationMemoryApi.ITranslationProviderCredentialStore _translationProviderCredentialStore;
		/// <summary>
		/// Read from the task file on every access, so Build needs a language direction with
		/// configuration and cascade in place.
		/// </summary>
		private ILanguageDirection LanguageDirection => _taskFile.LocalizableFile.LanguageDirection;

		public TranslableFileInfoBuilder(IExecutingTaskFile taskFile, LanguagePlatform.TranslationMemoryApi.ITranslationProviderCredentialStore translationProviderCredentialStore)
		{
			_taskFile = taskFile;
			this._translationProviderCredentialStore = translationProviderCredentialStore;
		}
		public TranslatableDocumentInfo Build()
		{
			return new TranslatableDocumentInfo
			{
				Document = GetDocumentInfo(),
				TranslationMemories = GetTranslationMemories(),
				TranslationOptions = GetTranslationOptions()
			};
		}

		/// <summary>
		/// Value carries the whole expression as text, while Fields lists only the distinct fields
		/// it refers to.
		/// </summary>
		private FilterExpression GetFilterExpression(LanguagePlatform.TranslationMemory.FilterExpression filterExpression)
		{
			return new FilterExpression
			{
				Fields = GetFilterFields(filterExpression),
				Value = filterExpression.ToString()
			};
		}

		/// <summary>
		/// Walks the expression tree recursively. An atomic expression adds its field, a composed
		/// one adds the fields of both operands, and any other kind adds nothing.
		/// </summary>
		private static List<FilterField> GetFilterFields(LanguagePlatform.TranslationMemory.FilterExpression expr)
		{
			var result = new List<FilterField>();
			switch (expr)
			{
				case LanguagePlatform.TranslationMemory.AtomicExpression atomicExpression:
					result.Add(new FilterField
					{
						Name = atomicExpression.Value.Name,
						Type = GetFilterValueType(atomicExpression.Value.ValueType)
					});
					break;
				case LanguagePlatform.TranslationMemory.ComposedExpression
					composedExpression:
					result.AddRange(GetFilterFields(composedExpression.LeftOperand));
					result.AddRange(GetFilterFields(composedExpression.RightOperand));
					break;
			}

			// Duplicates are removed by name at each level, keeping the first in left-to-right
			// order. For example, (A and B) or A yields A, B.
			return result.GroupBy(field => field.Name).Select(group => group.First()).ToList();
		}

		/// <summary>
		/// Any field type without a named counterpart becomes Unknown.
		/// </summary>
		private static FieldValueType GetFilterValueType(LanguagePlatform.TranslationMemory.FieldValueType valueType)
		{
			switch (valueType)
			{
				case LanguagePlatform.TranslationMemory.FieldValueType.SingleString:
					return FieldValueType.SingleString;
				case LanguagePlatform.TranslationMemory.FieldValueType.MultipleString:
					return FieldValueType.MultipleString;
				case LanguagePlatform.TranslationMemory.FieldValueType.DateTime:
					return FieldValueType.DateTime;
				case LanguagePlatform.TranslationMemory.FieldValueType.SinglePicklist:
					return FieldValueType.SinglePicklist;
				case LanguagePlatform.TranslationMemory.FieldValueType.MultiplePicklist:
					return FieldValueType.MultiplePicklist;
				case LanguagePlatform.TranslationMemory.FieldValueType.Integer:
					return FieldValueType.Integer;
				default:
					return FieldValueType.Unknown;
			}
		}

		private DocumentInfo GetDocumentInfo()
		{
			return new DocumentInfo
			{
				SourceLanguage = LanguageDirection.SourceLanguage.IsoAbbreviation,
				TargetLanguage = LanguageDirection.TargetLanguage.IsoAbbreviation
			};
		}

		/// <summary>
		/// InsertCurrentTagsAtStart has no request counterpart and is sent as LeaveTargetEmpty. Any
		/// other value gives null, leaving the option unset.
		/// </summary>
		private NoMatchAction? GetNoMatchAction(
			NoTranslationMemoryMatchFoundAction noTranslationMemoryMatchFoundAction)
		{
			switch (noTranslationMemoryMatchFoundAction)
			{
				case NoTranslationMemoryMatchFoundAction.CopySource:
					return NoMatchAction.CopySource;
				case NoTranslationMemoryMatchFoundAction.LeaveTargetEmpty:
				case NoTranslationMemoryMatchFoundAction.InsertCurrentTagsAtStart:
					return NoMatchAction.LeaveTargetEmpty;
				default:
					return null;
			}
		}

		private List<TranslationMemoryInfo> GetTranslationMemories()
		{
            var cache = LanguageDirection.Configuration.TranslationProviderCache;
			var projectConfiguration = LanguageDirection.Configuration;
			// The language direction's own cascade is used only when it overrides its parent;
			// otherwise the project-level cascade applies.
			ProjectCascadeItem cascadeItem = LanguageDirection.CascadeItem.OverrideParent ? LanguageDirection.CascadeItem : projectConfiguration.CascadeItem; 
			// Each entry's main provider is resolved through the cache with the credential store.
			// Anything that is not a ServerBasedTranslationMemory gets Guid.Empty and is dropped,
			// so the list keeps only server-based memories, in cascade order, each with its entry
			// penalty.
			var result = cascadeItem.CascadeEntryItems
				.Select(cei => new TranslationMemoryInfo
				{
					Id = (cache.GetTranslationProvider(cei.MainTranslationProviderItem.Uri, cei.MainTranslationProviderItem.State, this._translationProviderCredentialStore) as LanguagePlatform.TranslationMemoryApi.ServerBasedTranslationMemory)?.Id ?? Guid.Empty,
					Penalty = cei.Penalty
				})
				.Where(tm => tm.Id != Guid.Empty);

			// The query is lazy, so providers are resolved here, once.
			return result.ToList();
		}

		private Filter GetTranslationMemoryFilter(LanguagePlatform.TranslationMemory.Filter filter)
		{
			return new Filter
			{
				Name = filter.Name,
				Expression = GetFilterExpression(filter.FilterExpression),
				Penalty = filter.Penalty
			};
		}

		private TranslationOptions GetTranslationOptions()
		{
			var translationMemorySettings = _taskFile.TranslatableFile.Settings
				.GetSettingsGroup<TranslationMemorySettings>();
			var translateTaskSettings = _taskFile.TranslatableFile.Settings
				.GetSettingsGroup<TranslateTaskSettings>();

			// The cast applies before ??, so a null filter list becomes an empty sequence and
			// Filters ends up as an empty list rather than null.
			var filters = (IEnumerable<LanguagePlatform.TranslationMemory.Filter>)
				translationMemorySettings.Filters.Value ?? Enumerable.Empty<LanguagePlatform.TranslationMemory.Filter>();

			var penalties = ExtractPenalties(translationMemorySettings);

			// The stored no-match action is cast to NoTranslationMemoryMatchFoundAction before
			// mapping. The overwrite mode combines two settings, as described at
			// GetTranslationOverwriteMode.
			return new TranslationOptions
			{
				ConfirmContextMatches = translateTaskSettings.ConfirmAfterApplyingInContextExactMatch,
				ConfirmExactMatches = translateTaskSettings.ConfirmAfterApplyingExactMatch,
				LockContextMatches = translateTaskSettings.LockContextMatchSegments,
				LockExactMatches = translateTaskSettings.LockExactMatchSegments,
				MinimumScore = translateTaskSettings.MinimumMatchScore,
				NoMatchAction = GetNoMatchAction(
					(NoTranslationMemoryMatchFoundAction) translateTaskSettings
						.NoTranslationMemoryMatchFoundAction),
				TranslationOverwriteMode =
					GetTranslationOverwriteMode(translateTaskSettings.TranslationOverwriteMode.Value,
						translateTaskSettings.OverwritePerfectMatch.Value),
				Filters = filters.Select(GetTranslationMemoryFilter).ToList(),
				Penalties = penalties
			};
		}

		private List<Penalty> ExtractPenalties(TranslationMemorySettings translationMemorySettings)
		{
			// These six penalties are always sent, even when their value is zero.
			var penalties = new List<Penalty>
			{
				new Penalty(PenaltyType.MemoryTagsDeleted, translationMemorySettings.MissingFormattingPenalty.Value),
				new Penalty(PenaltyType.TagMismatch, translationMemorySettings.DifferentFormattingPenalty.Value),
				new Penalty(PenaltyType.Alignment, translationMemorySettings.AlignmentPenalty.Value),
				new Penalty(PenaltyType.AutoLocalization, translationMemorySettings.AutoLocalizationPenalty.Value),
				new Penalty(PenaltyType.MultipleTranslations, translationMemorySettings.MultipleTranslationsPenalty.Value),
				new Penalty(PenaltyType.TextReplacement, translationMemorySettings.TextReplacementPenalty.Value)
			};

			// The character width penalty is sent only while enabled, and it is appended after the
			// other six.
			if (translationMemorySettings.CharacterWidthDifferencePenaltyEnabled.Value)
			{
				penalties.Add(new Penalty(PenaltyType.CharacterWidthDifference,
					translationMemorySettings.CharacterWidthDifferencePenalty.Value));
			}

			return penalties;
		}

		/// <summary>
		/// For the Always mode, the perfect-match flag decides the outcome: true gives
		/// OverwriteAlways and false gives OverwriteNonPerfectMatch. An unrecognized mode gives
		/// null.
		/// </summary>
		private TranslationOverwriteMode? GetTranslationOverwriteMode(
			TranslationUpdateMode translationOverwriteMode, bool overwritePerfectMatch)
		{
			switch (translationOverwriteMode)
			{
				case TranslationUpdateMode.NoUpdate:
					return TranslationOverwriteMode.KeepExisting;
				case TranslationUpdateMode.UpdateIfBetter:
					return TranslationOverwriteMode.OverwriteIfBetter;
				case TranslationUpdateMode.Always:
					return overwritePerfectMatch ? TranslationOverwriteMode.OverwriteAlways : TranslationOverwriteMode.OverwriteNonPerfectMatch;
				default:
					return null;
			}
		}
	}
}
