using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.MultiTerm.Core.Settings;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.Terminology.TerminologyProvider.Core;
using Garletor.TranslationResourcesApi.TB.Search;
using Garletor.Verification.Api;
using EntryTerm = Garletor.Terminology.TerminologyProvider.Core.EntryTerm;
using MarkupPosition = Garletor.TranslationResourcesApi.TB.MarkupPosition;

namespace Garletor.Verification.TermVerifier
{
	/// <summary>
	/// The term verifier as the program runs it over each file of a project: for every segment pair its settings don't
	/// exclude it recognises the terms of each enabled termbase of the project (a fuzzy search of the segment's text, hits
	/// from the minimum match on) and reports a target term whose field holds a forbidden value, a source term whose
	/// target terms the target doesn't use, and a source term without a target term. The content goes on unchanged.
	/// </summary>
	[GlobalVerifier("TermVerifier", "TermVerifier_Name", "TermVerifier_Description")]
	public class TermVerifierMain : AbstractBilingualContentProcessor, IGlobalVerifier, ISettingsAware, IProjectAware, ITermVerifierMessageService
	{
		private const string PerfectMatchOriginType = "document-match";

		private readonly SettingsTerminologyVerifier _settings = new SettingsTerminologyVerifier();
		private List<(ITerminologyProvider Provider, ILanguage Source, ILanguage Target)> _termbases;

		public string Name => StringResources.TermVerifier_Name;

		public string Description => StringResources.TermVerifier_Description;

		public Icon Icon => null;

		public string SettingsId => "SettingsTermVerifier";

		/// <summary>
		/// The project whose files are verified, whose termbases the terms are looked up in.
		/// </summary>
		public IProject Project { get; set; }

		IBilingualContentMessageReporter ITermVerifierMessageService.MessageReporter => MessageReporter;

		public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
		{
			_settings.PopulateFromSettingsBundle(settingsBundle, configurationId);
		}

		public override void SetFileProperties(IFileProperties fileInfo)
		{
			var properties = fileInfo.FileConversionProperties;
			_termbases = OpenTermbases(properties.SourceLanguage, properties.TargetLanguage).ToList();
			base.SetFileProperties(fileInfo);
		}

		public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
		{
			if (!paragraphUnit.IsStructure && _termbases != null)
			{
				foreach (var segmentPair in paragraphUnit.SegmentPairs.Where(pair => !IsExcluded(pair.Properties)))
				{
					Verify(segmentPair.Source, segmentPair.Target);
				}
			}
			base.ProcessParagraphUnit(paragraphUnit);
		}

		public void AddMessage(string message, ErrorLevel errorLevel, TextLocation fromLocation, TextLocation uptoLocation, ISegment source, ISegment target)
		{
			var data = new TermVerifierCustomMessageData(GetType().FullName, message, PlainText(source), PlainText(target));
			if (MessageReporter is IBilingualContentMessageReporterWithExtendedData reporter)
			{
				reporter.ReportMessage(this, Name, errorLevel, message, fromLocation, uptoLocation, data);
			}
			else
			{
				MessageReporter?.ReportMessage(this, Name, errorLevel, message, fromLocation, uptoLocation);
			}
		}

		public void AddMessage(string message, ErrorLevel errorLevel, ISegment source, ISegment target)
		{
			AddMessage(message, errorLevel, GetTextLocation(0, target), GetTextLocation(PlainText(target).Length, target), source, target);
		}

		/// <summary>
		/// The enabled termbases of the project, each with its index of the two languages: the one the project's language
		/// indexes name, else the one of the language's culture.
		/// </summary>
		private IEnumerable<(ITerminologyProvider, ILanguage, ILanguage)> OpenTermbases(Language source, Language target)
		{
			var configuration = Project?.TermbaseConfiguration;
			foreach (var termbase in configuration?.Termbases.Where(t => t.Enabled) ?? Enumerable.Empty<ProjectApi.TermbaseApi.IProjectTermbase>())
			{
				var provider = TerminologyProviderManager.Instance.GetTerminologyProvider(TermbaseSettings.FromXml(termbase.SettingsXml).GetProviderUri());
				if (!provider.IsInitialized)
				{
					provider.Initialize();
				}
				var languages = provider.GetLanguages();
				ILanguage Index(Language language) =>
					languages.FirstOrDefault(l => l.Name == configuration.LanguageIndexes.FirstOrDefault(i => Equals(i.Language, language))?.TermbaseIndex?.Name)
					?? languages.FirstOrDefault(l => string.Equals(l.Locale?.Name, language?.IsoAbbreviation, StringComparison.OrdinalIgnoreCase));
				yield return (provider, Index(source), Index(target));
			}
		}

		private bool IsExcluded(ISegmentPairProperties properties)
		{
			var origin = properties?.TranslationOrigin;
			var matchPercent = origin?.MatchPercent ?? 0;
			var isPerfectMatch = origin?.OriginType == PerfectMatchOriginType;
			return _settings.IgnoreLockedContent && properties?.IsLocked == true
				|| _settings.ExcludePerfectMatch && isPerfectMatch
				|| _settings.ExcludeExactMatch && !isPerfectMatch && matchPercent == 100
				|| _settings.ExcludeFuzzyMatch && matchPercent >= _settings.FuzzyValue && matchPercent < 100;
		}

		private void Verify(ISegment source, ISegment target)
		{
			var sourceText = PlainText(source);
			var targetText = PlainText(target);
			var messaging = new MessagingHelper(this, source, target, HasRevisions(source), HasRevisions(target));
			foreach (var (provider, sourceLanguage, targetLanguage) in _termbases.Where(t => t.Source != null && t.Target != null))
			{
				if (_settings.CheckNonUsage || _settings.CheckWithoutTarget)
				{
					var hits = Recognize(provider, sourceText, sourceLanguage, targetLanguage);
					foreach (var hit in hits)
					{
						var entry = provider.GetEntry(hit.Id);
						if (!TermHelper.TryGetTerm(Terms(entry, sourceLanguage), hit, MessageReporter, this, GetTextLocation, target, out _))
						{
							continue;
						}
						var targetTerms = Terms(entry, targetLanguage);
						if (targetTerms.Count == 0)
						{
							if (_settings.CheckWithoutTarget)
							{
								messaging.ReportTermsWithoutTarget(Helper.GetSeverity(_settings.SeverityNoTarget), sourceText, hit, source, GetTextLocation);
							}
						}
						else if (_settings.CheckNonUsage && !targetTerms.Any(term => targetText.IndexOf(term.Value, StringComparison.CurrentCultureIgnoreCase) >= 0))
						{
							// A source term that more than one entry holds (a homonym) may have been translated by another's terms.
							if (hits.Count(other => other.Text == hit.Text) > 1)
							{
								messaging.ReportMissingTargetOrHomonym(Helper.GetSeverity(_settings.SeverityNonUsage), hit, targetText);
							}
							else
							{
								messaging.ReportMissingTarget(Helper.GetSeverity(_settings.SeverityNonUsage), hit, string.Join(", ", targetTerms.Select(term => term.Value)));
							}
						}
					}
				}
				if (_settings.CheckForbidden)
				{
					foreach (var hit in Recognize(provider, targetText, targetLanguage, sourceLanguage))
					{
						if (TermHelper.TryGetTerm(Terms(provider.GetEntry(hit.Id), targetLanguage), hit, MessageReporter, this, GetTextLocation, target, out var term)
							&& term != null && term.Fields.Any(field => _settings.ForbiddenDefValues.Any(forbidden => forbidden.PicklistName == field.Name && forbidden.PicklistValue == field.Value)))
						{
							messaging.ReportForbiddenFields(Helper.GetSeverity(_settings.SeverityForbidden), hit, target, GetTextLocation);
						}
					}
				}
			}
		}

		/// <summary>
		/// The terms of the text's language the termbase recognises in it, each where it stands in the text.
		/// </summary>
		private List<TermRecognitionHit> Recognize(ITerminologyProvider provider, string text, ILanguage language, ILanguage otherLanguage)
		{
			var hits = new List<TermRecognitionHit>();
			foreach (var result in provider.Search(text, language, otherLanguage, _settings.SearchDepth, SearchMode.Fuzzy, false))
			{
				var start = text.IndexOf(result.Text, StringComparison.CurrentCultureIgnoreCase);
				if (result.Score < _settings.MinimumMatch || start < 0 || (result.Text.Length < 3 && !_settings.EnableTwoLetterTermRecognition))
				{
					continue;
				}
				hits.Add(new TermRecognitionHit(result.Id, result.Text, result.Score, null, text.Substring(start, result.Text.Length))
				{
					TermbaseName = provider.Name,
					Positions = { new MarkupPosition { Start = start, Length = result.Text.Length } }
				});
			}
			return hits;
		}

		private static IList<EntryTerm> Terms(Entry entry, ILanguage language)
		{
			return entry?.Languages.Where(l => l.Name == language.Name || Equals(l.Locale, language.Locale)).SelectMany(l => l.Terms).ToList() ?? new List<EntryTerm>();
		}

		private static bool HasRevisions(ISegment segment)
		{
			var visitor = new SegmentVisitor();
			segment.AcceptVisitor(visitor);
			return visitor.HasRevisions;
		}

		private static string PlainText(ISegment segment)
		{
			return string.Concat(Texts(segment).Select(text => text.Properties.Text));
		}

		/// <summary>
		/// The place of a character of the segment's text: in the text item that holds it.
		/// </summary>
		private static TextLocation GetTextLocation(int offset, ISegment segment)
		{
			foreach (var text in Texts(segment))
			{
				var length = text.Properties.Text.Length;
				if (offset <= length)
				{
					return new TextLocation(new Location(text.Parent, text), offset);
				}
				offset -= length;
			}
			return new TextLocation((IAbstractMarkupDataContainer)segment);
		}

		private static IEnumerable<IText> Texts(IAbstractMarkupDataContainer container)
		{
			return container.SelectMany(item => item is IText text ? new[] { text }
				: item is IAbstractMarkupDataContainer inner ? Texts(inner) : Enumerable.Empty<IText>());
		}
	}
}
