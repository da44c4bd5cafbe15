/*
 * Serves one source-to-target language pair of the AI translation provider by answering masked
 * batches of translation units with AI-generated proposals. The synchronous batch entry hands the
 * units to an async pass that starts one retried lookup per selected unit, runs them together, and
 * puts each result back at its unit's index. Each lookup does one of four things: returns nothing,
 * reuses an existing confirmed target from this provider, serves stored translations from the
 * process-wide cache, or asks the AI connection and caches its answer. A proposal's target segment
 * is built by mapping the translated text onto the source tags, then rebuilding the tags and the
 * locked content.
 */
using NLog;
using OpenAI.Provider.API.Interfaces;
using OpenAI.Provider.API.Models;
using OpenAI.Provider.Model;
using OpenAI.Provider.Services;
using Polly;
using Polly.Retry;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Drarovex.Telemetry;
using Drarovex.Telemetry.Interfaces;
using Drarovex.Telemetry.Models;
using Drarovex.Telemetry.Plugin;
using TermEntry = Drarovex.Terminology.API.Model.TermEntry;
using ITranslationProvider = Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationProvider;

namespace OpenAI.Provider.TranslationProvider
{
	public class OpenAIProviderLanguageDirection : ITranslationProviderLanguageDirection
	{
		/// <summary>
		/// Created once per instance in the constructor from the customer-experience settings. It
		/// is used only after a fresh response from the AI connection, so cache hits and reused
		/// targets are not tracked.
		/// </summary>
		private readonly ITelemetryService telemetryService;
		/// <summary>
		/// This cache is static, so it is shared by every language direction and provider instance
		/// in the process. Every instance locks the same static _cacheLock, so access to the list
		/// is serialized across instances. Entries are never removed.
		/// </summary>
		public static List<CachedResult> CachedResults = new List<CachedResult>();
		private readonly Logger _logger = LogManager.GetCurrentClassLogger();
		private static readonly object _cacheLock = new object();

		/// <summary>
		/// Reads both cultures from the language pair and keeps the provider twice. One reference
		/// is the interface the platform asks for; the other is typed as OpenAIProvider, whose
		/// options, AI connection and terminology provider drive every lookup.
		/// </summary>
		public OpenAIProviderLanguageDirection(ITranslationProvider translationProvider, LanguagePair langaugePair)
		{
			TranslationProvider = translationProvider;
			AITranslationProvider = translationProvider as OpenAIProvider;
			SourceLanguage = langaugePair.SourceCulture;
			TargetLanguage = langaugePair.TargetCulture;
			CanReverseLanguageDirection = false;
			FileTypeManager = DefaultFileTypeManager.CreateInstance(true);
			FileParagraphUnitsList = new List<FileParagraphUnits>();

			// Builds the telemetry service from an assembly loader, a manifest reader and the
			// application's customer-experience settings; this runs for every new language
			// direction.
			AssemblyLoader assemblyLoader = new AssemblyLoader();
			ManifestReader manifestReader = new ManifestReader();
			TelemetryHelper telemetryHelper = new TelemetryHelper(assemblyLoader, manifestReader);
			CustomerExperienceSettings settings = ApplicationInstance.GetCustomerExperienceSettings();
			telemetryService = telemetryHelper.GetTelemetryService(settings);
		}
		private List<FileParagraphUnits> FileParagraphUnitsList { get; }

		private IFileTypeManager FileTypeManager { get; }

		public ITranslationProvider TranslationProvider { get; }

		private OpenAIProvider AITranslationProvider { get; }

		public CultureCode SourceLanguage { get; }

		public CultureCode TargetLanguage { get; }

		public bool CanReverseLanguageDirection { get; }

		public SearchResults SearchSegment(SearchSettings settings, Segment segment)
		{
			return null;
		}

		public SearchResults[] SearchSegments(SearchSettings settings, Segment[] segments)
		{
			return null;
		}

		public SearchResults[] SearchSegmentsMasked(SearchSettings settings, Segment[] segments, bool[] mask)
		{
			return null;
		}

		public SearchResults SearchText(SearchSettings settings, string segment)
		{
			return null;
		}

		public SearchResults SearchTranslationUnit(SearchSettings settings, TranslationUnit translationUnit)
		{
			return null;
		}

		public SearchResults[] SearchTranslationUnits(SearchSettings settings, TranslationUnit[] translationUnits)
		{
			return null;
		}

		/// <summary>
		/// The async batch runs on the thread pool while the caller blocks until every unit is
		/// finished. GetResult rethrows the first failure itself rather than an AggregateException,
		/// and the catch logs it and rethrows it with its stack intact.
		/// </summary>
		public SearchResults[] SearchTranslationUnitsMasked(SearchSettings settings, TranslationUnit[] translationUnits, bool[] mask)
		{
			try
			{
				var task = Task.Run(() => ProcessTasks(translationUnits, mask));
				return task.GetAwaiter().GetResult();
			}
			catch (Exception ex)
			{
				_logger.Error("Method: {methodName}, Exception: {@ex}", nameof(SearchTranslationUnitsMasked), ex);
				throw;
			}
		}

		/// <summary>
		/// Returns an array parallel to translationUnits. A slot stays null when the mask skips it,
		/// when its unit yields no result, or when its lookup returns no SearchResults. All
		/// selected lookups are started in the loop before any is awaited, so they run
		/// concurrently, and WhenAll rethrows if any of them still fails after its retries.
		/// </summary>
		private async Task<SearchResults[]> ProcessTasks(TranslationUnit[] translationUnits, bool[] mask)
		{
			var results = new SearchResults[translationUnits.Length];

			var tasks = new List<Task<SearchTaskResults>>();

			for (int index = 0; index < translationUnits.Length; index++)
			{
				var translate = CanTranslate(mask, index);

				if (!translate)
				{
					results[index] = null;
					continue;
				}

				var translationUnit = translationUnits[index];

				var response = GetSearchResultsWithRetry(translationUnit, index);
				tasks.Add(response);
			}

			var searchTaskResults = await Task.WhenAll(tasks);
			// Each result carries the index it was started for, so placement does not depend on
			// task order. Results without SearchResults are skipped, so their Index value is never
			// used.
			foreach (var task in searchTaskResults)
			{
				if (task?.SearchResults != null)
				{
					results[task.Index] = task.SearchResults;
				}
			}

			return results;
		}

		/// <summary>
		/// Wraps one lookup in a retry policy built for this call alone. HttpRequestException and
		/// TaskCanceledException are retried twice, so a unit gets at most three attempts, with
		/// waits of 2^1 = 2 and 2^2 = 4 seconds between them. Any other exception propagates at
		/// once, and the last handled failure propagates after the third attempt.
		/// </summary>
		private async Task<SearchTaskResults> GetSearchResultsWithRetry(TranslationUnit translationUnit, int index)
		{
			var retryPolicy = Policy.Handle<HttpRequestException>()
				.Or<TaskCanceledException>()
				.WaitAndRetryAsync(
					retryCount: 2,
					sleepDurationProvider: retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)),
					onRetry: (exception, timeSpan, retryCount, context) =>
					{
						_logger.Warn("Attempt {retryCount} - Exception: {exception}.", retryCount, exception);
					}
				);

			return await retryPolicy.ExecuteAsync(async () =>
			{
				return await GetSearchResults(translationUnit, index);
			});
		}

		/// <summary>
		/// Decides the unit's outcome in this order: locked segment, reuse of an existing target,
		/// skip of translated segments, cache hit, and finally a call to the AI connection. An
		/// empty SearchTaskResults means no proposal for this unit.
		/// </summary>
		private async Task<SearchTaskResults> GetSearchResults(TranslationUnit translationUnit, int index)
		{
			// Locked segments never get proposals and never reach the connection.
			if (translationUnit.DocumentSegmentPair?.Properties?.IsLocked == true)
			{
				return new SearchTaskResults();
			}

			// One pass over the document's source segment yields three things. It gives the plain
			// text used for the termbase search and the XML built with the IncludeTags option,
			// which is sent to the model and also serves as the cache key. It also gives flags for
			// plain and locked tags.
			var documentSourceSegmentVisitor = new SegmentVisitor();
			var sourceSegment = translationUnit.DocumentSegmentPair?.Source;
			documentSourceSegmentVisitor.VisitSegment(sourceSegment);
			var sourceSegmentText = documentSourceSegmentVisitor.Text;
			var sourceXml = documentSourceSegmentVisitor.GetXml(AITranslationProvider.ProviderOptions.IncludeTags);
			var hasXmlTags = documentSourceSegmentVisitor.HasXmlTags;
			var hasLockedTags = documentSourceSegmentVisitor.HasLockedTags;
			// Also yields the existing target's elements, which the reuse branch rebuilds into a
			// segment; both values are null when the pair has no target.
			var targetXml = GetTargetXml(translationUnit, out var targetSegmentElements);

			var searchResults = new SearchResults { SourceSegment = translationUnit.SourceSegment.Duplicate() };

			// Reuse applies only when the current target came from this provider (its origin
			// system equals the provider name) and its confirmation level is neither Draft nor
			// Unspecified. The existing target is then returned, without a request, as a single
			// Draft NMT proposal scored with TranslationMatchValue.
			if (AITranslationProvider.ProviderOptions.UseCachedResults && !AITranslationProvider.ProviderOptions.IgnoreTranslated)
			{
				var targetSystem = translationUnit.DocumentSegmentPair?.Properties?.TranslationOrigin?.OriginSystem ?? string.Empty;
				if (targetSystem == PluginResources.OpenAProvider_Name && translationUnit.DocumentSegmentPair?.Target != null && (translationUnit.DocumentSegmentPair?.Properties?.ConfirmationLevel != ConfirmationLevel.Draft &&
					                                                         translationUnit.DocumentSegmentPair?.Properties
						                                                         ?.ConfirmationLevel !=
					                                                         ConfirmationLevel.Unspecified))
				{
					var tu = new TranslationUnit
					{
						SourceSegment = translationUnit.SourceSegment.Duplicate(),
						TargetSegment = BuildTargetSegment(targetSegmentElements),
						Origin = TranslationUnitOrigin.Nmt,
						ConfirmationLevel = ConfirmationLevel.Draft,
						DocumentSegmentPair = translationUnit.DocumentSegmentPair
					};

					var searchResult = new SearchResult(tu)
					{
						ScoringResult = new ScoringResult { BaseScore = AITranslationProvider.ProviderOptions.TranslationMatchValue },
						TranslationProposal = tu
					};

					searchResults.Add(searchResult);

					return new SearchTaskResults
					{
						SearchResults = searchResults,
						Index = index
					};
				}
			}

			// With IgnoreTranslated set, any unit whose level is not Draft or Unspecified gets no
			// proposal. A missing level also takes this path, because null compares unequal to
			// both values.
			if (AITranslationProvider.ProviderOptions.IgnoreTranslated && (translationUnit.DocumentSegmentPair?.Properties?.ConfirmationLevel != ConfirmationLevel.Draft && translationUnit.DocumentSegmentPair?.Properties
					                                                               ?.ConfirmationLevel !=
				                                                               ConfirmationLevel.Unspecified))
			{
				return new SearchTaskResults();
			}

			List<TermEntry> termEntries = null;
			// Terms are fetched only when the option is on and a termbase URI is set, using the
			// source text, both cultures and the configured count and minimum match. A malformed
			// URI string makes the Uri constructor throw, and the retry policy does not handle
			// that exception.
			if (AITranslationProvider.ProviderOptions.UseTerminologyProvider && !string.IsNullOrEmpty(AITranslationProvider.ProviderOptions.TermbaseUri))
			{
				var termbaseUri = new Uri(AITranslationProvider.ProviderOptions.TermbaseUri);
				termEntries = AITranslationProvider.TerminologyProvider.GetTermEntries(termbaseUri, AITranslationProvider.ProviderOptions.TermbaseMaxResultCount, AITranslationProvider.ProviderOptions.TermbaseMinimumMatchValue, SourceLanguage, TargetLanguage, sourceSegmentText);
			}

			// Carries everything the AI connection needs for one request. The system text falls
			// back to the default prompt when no prompt is set, and comments are never requested.
			var context = new TranslationContext
			{
				SourceLanguage = SourceLanguage?.Name,
				TargetLanguage = TargetLanguage?.Name,
				SourceXml = sourceXml,
				TargetXml = targetXml,
				IncludeTranslation = AITranslationProvider.ProviderOptions.IncludeTranslation,
				PromptModel = AITranslationProvider.AIProvider.Connection.Model,
				PromptName = AITranslationProvider.ProviderOptions.Prompt.Name,
				SystemInstructions = AITranslationProvider.ProviderOptions.Prompt?.SystemText ?? Constants.DefaultSystemPrompt,
				HasXmlTags = hasXmlTags,
				HasLockedTags = hasLockedTags,
				PromptText = AITranslationProvider.ProviderOptions.Prompt?.Text,
				IncludeComment = false,
				SegmentId = translationUnit.DocumentSegmentPair?.Properties?.Id.Id,
				SegmentPair = translationUnit.DocumentSegmentPair,
				TermEntries = termEntries,
				SourceSegment = translationUnit.SourceSegment,
				TargetSegment = translationUnit.TargetSegment
			};

			// Clone context
			var translationContext = context.Clone() as ITranslationContext;

			// Check if we have a cached result
			if (AITranslationProvider.ProviderOptions.UseCachedResults)
			{
				CachedResult cachedResult;
				lock (_cacheLock)
				{
					// The key is the source XML, the prompt text, both culture names, the
					// terminology and include-translation switches, the connection name and the
					// match value. The existing target and the term entries are not part of it, so
					// a segment with the same source and settings gets the stored translations
					// whatever its current target.
					cachedResult = CachedResults.FirstOrDefault(a => a.SourceXml == sourceXml
					                                                      && a.Prompt == AITranslationProvider.ProviderOptions.Prompt.Text
					                                                      && a.SourceLanguage.Name == SourceLanguage.Name
					                                                      && a.TargetLanguage.Name == TargetLanguage.Name
					                                                      && a.UseTerminologyProvider == AITranslationProvider.ProviderOptions.UseTerminologyProvider
					                                                      && a.IncludeTranslation == AITranslationProvider.ProviderOptions.IncludeTranslation
					                                                      && a.ConnectionName == AITranslationProvider.AIProvider.Connection.Name
					                                                      && a.TranslationMatchValue == AITranslationProvider.ProviderOptions.TranslationMatchValue);
				}

				// A hit rebuilds one proposal per stored translation against this unit's own
				// segment pair, so the tags map onto this segment even when the text was produced
				// for another one.
				if (cachedResult != null)
				{
					foreach (var translation in cachedResult.Translations)
					{
						var tu = BuildTranslationUnit(context, translation);

						var searchResult = new SearchResult(tu)
						{
							ScoringResult = new ScoringResult { BaseScore = AITranslationProvider.ProviderOptions.TranslationMatchValue },
							TranslationProposal = tu
						};

						searchResults.Add(searchResult);
					}

					return new SearchTaskResults
					{
						SearchResults = searchResults,
						Index = index
					};
				}
			}

			// The request runs outside the lock, so two units with the same key may both reach the
			// connection; whichever finishes second replaces the stored translations below.
			var translationResponse = await AITranslationProvider.AIProvider.GetTranslationResponse(translationContext);

			// If we have no metadata, we have no response from the translation provider
			if (translationResponse?.MetaData?.Count == 0)
			{
				translationResponse = null;
			}

			if (translationResponse == null)
			{
				return new SearchTaskResults();
			}

			if (translationResponse?.MetaData == null)
			{
				return new SearchTaskResults();
			}

			var translations = new List<string>();
			// Each metadata entry's value becomes one proposal, all scored with the same
			// TranslationMatchValue, and the raw strings are kept in order for the cache.
			foreach (var metaData in translationResponse?.MetaData)
			{
				translations.Add(metaData.Value);

				var tu = BuildTranslationUnit(translationContext, metaData.Value);

				var searchResult = new SearchResult(tu)
				{
					ScoringResult = new ScoringResult { BaseScore = AITranslationProvider.ProviderOptions.TranslationMatchValue },
					TranslationProposal = tu
				};

				searchResults.Add(searchResult);
			}

			// Cache the result
			lock (_cacheLock)
			{
				// The lookup is repeated under the lock because another unit may have stored the
				// same key while this request ran. If an entry exists, it gets the new
				// translations instead of a second entry being added.
				var cachedResult = CachedResults.FirstOrDefault(a => a.SourceXml == sourceXml
				                                                     && a.Prompt == AITranslationProvider.ProviderOptions.Prompt.Text
				                                                     && a.SourceLanguage.Name == SourceLanguage.Name
				                                                     && a.TargetLanguage.Name == TargetLanguage.Name
				                                                     && a.UseTerminologyProvider == AITranslationProvider.ProviderOptions.UseTerminologyProvider
				                                                     && a.IncludeTranslation == AITranslationProvider.ProviderOptions.IncludeTranslation
				                                                     && a.ConnectionName == AITranslationProvider.AIProvider.Connection.Name
				                                                     && a.TranslationMatchValue == AITranslationProvider.ProviderOptions.TranslationMatchValue);
				if (cachedResult == null)
				{
					CachedResults.Add(new CachedResult
					{
						SourceXml = sourceXml,
						SourceLanguage = SourceLanguage,
						TargetLanguage = TargetLanguage,
						Prompt = AITranslationProvider.ProviderOptions.Prompt.Text,
						Translations = translations,
						UseTerminologyProvider = AITranslationProvider.ProviderOptions.UseTerminologyProvider,
						IncludeTranslation = AITranslationProvider.ProviderOptions.IncludeTranslation,
						TranslationMatchValue = AITranslationProvider.ProviderOptions.TranslationMatchValue,
						ConnectionName = AITranslationProvider.AIProvider.Connection.Name
					});
				}
				else
				{
					cachedResult.Translations = translations;
				}
			}

			var searchTaskResults = new SearchTaskResults
			{
				SearchResults = searchResults,
				Index = index
			};

			// Reports the languages, prompt name, model and the number of proposals produced for
			// this unit.
			telemetryService.TrackAIPromptUsed(translationContext.SourceLanguage, translationContext.TargetLanguage, translationContext.PromptName, translationContext.PromptModel, translationContext.IncludeComment, searchResults.Count);

			return searchTaskResults;
		}

		/// <summary>
		/// Returns the existing target as XML built with the IncludeTags option, plus its element
		/// list through the out parameter. With no document target both are null, and
		/// BuildTargetSegment then yields an empty target segment.
		/// </summary>
		private string GetTargetXml(TranslationUnit translationUnit, out List<Element> elements)
		{
			var targetSegment = translationUnit.DocumentSegmentPair?.Target;
			if (targetSegment != null)
			{
				var documentTargetSegmentVisitor = new SegmentVisitor();
				documentTargetSegmentVisitor.VisitSegment(targetSegment);
				var targetXml = documentTargetSegmentVisitor.GetXml(AITranslationProvider.ProviderOptions.IncludeTags);
				elements = documentTargetSegmentVisitor.Elements;

				return targetXml;
			}

			elements = null;

			return null;
		}

		/// <summary>
		/// Selects a unit when the mask marks it, when the mask has a single entry whatever its
		/// value, or for index 1 of a two-entry mask; a null mask selects nothing. For mask {false,
		/// false}, index 0 gives false and index 1 gives true.
		/// </summary>
		private static bool CanTranslate(bool[] mask, int index)
		{
			var translate = false;

			if (mask != null && (mask[index] || mask.Length == 1))
			{
				translate = true;
			}
			else if (!translate && mask != null && mask.Length == 2 && index == 1)
			{
				translate = true;
			}

			return translate;
		}

		/// <summary>
		/// Turns one translated string into a proposal. The source segment's tag mappings are
		/// applied while writing the text into the existing target, or into the source when there
		/// is no target. The updated segment is then visited again to get the elements for
		/// BuildTargetSegment.
		/// </summary>
		private TranslationUnit BuildTranslationUnit(ITranslationContext request, string translation)
		{
			var documentSourceSegmentVisitor = new SegmentVisitor();
			documentSourceSegmentVisitor.VisitSegment(request.SegmentPair.Source);

			var sourceTagMappings = documentSourceSegmentVisitor.TagMappings;

			var documentTargetSegmentVisitor = new SegmentVisitor();

			var segment = request.SegmentPair?.Target ?? request.SegmentPair?.Source;

			var updatedSegment = documentTargetSegmentVisitor.UpdateSegment(segment, translation, sourceTagMappings);

			documentTargetSegmentVisitor.VisitSegment(updatedSegment);

			var updatedElements = documentTargetSegmentVisitor.Elements;

			// Origin is TM only when TranslationOriginType is exactly "tm", compared
			// case-sensitively, and NMT otherwise; proposals built here are always Draft.
			var translationUnit = new TranslationUnit
			{
				SourceSegment = request.SourceSegment.Duplicate(),
				Origin = AITranslationProvider.ProviderOptions.TranslationOriginType == "tm" ? TranslationUnitOrigin.TM : TranslationUnitOrigin.Nmt,
				ConfirmationLevel = ConfirmationLevel.Draft,
				DocumentSegmentPair = request.SegmentPair,
				TargetSegment = BuildTargetSegment(updatedElements)
			};
			// ResourceId is derived from this unit object's hash code together with an empty GUID.
			translationUnit.ResourceId = new PersistentObjectToken(translationUnit.GetHashCode(), Guid.Empty);

			// Model and provider names are recorded as metadata on the translation origin only
			// when the segment pair has one.
			var isTranslationOrigin = translationUnit.DocumentSegmentPair?.Properties?.TranslationOrigin != null;
			if (isTranslationOrigin)
			{
				translationUnit.DocumentSegmentPair?.Properties?.TranslationOrigin.SetMetaData("ai_model", AITranslationProvider.AIProvider.Connection.Model);
				translationUnit.DocumentSegmentPair?.Properties?.TranslationOrigin.SetMetaData("ai_provider", AITranslationProvider.AIProvider.Connection.Provider);
			}

			return translationUnit;
		}

		/// <summary>
		/// Rebuilds a target-language segment from visitor elements. Outside locked regions, text
		/// and generic placeholders become plain text, placeholders become standalone tags, and tag
		/// pairs become start or end tags. Inside locked regions everything is flattened into one
		/// string, and a stack tracks nested locked openings.
		/// </summary>
		private Segment BuildTargetSegment(List<Element> updatedElements)
		{
			var tagsDone = new Stack<Element>();
			var text = string.Empty;
			var returnSegment = new Segment(TargetLanguage);

			if (updatedElements == null)
			{
				return returnSegment;
			}

			foreach (var element in updatedElements)
			{
				if (element is ElementText)
				{
					if (tagsDone.Count > 0)
					{
						text += ((ElementText)element).Text;
					}
					else
					{
						returnSegment.Add(new Text(((ElementText)element).Text));
					}
				}
				else if (element is ElementGenericPlaceholder)
				{
					if (tagsDone.Count > 0)
					{
						text += ((ElementGenericPlaceholder)element).TextEquivalent;
					}
					else
					{
						returnSegment.Add(new Text(((ElementGenericPlaceholder)element).TextEquivalent));
					}
				}
				else if (element is ElementPlaceholder)
				{
					if (tagsDone.Count > 0)
					{
						text += ((ElementPlaceholder)element).TagContent;
					}
					else
					{
						// The anchor comes from the numeric TagId, and a non-numeric id leaves it
						// at 0: "12" gives anchor 12, while "x1" gives 0.
						int.TryParse(element.TagId, NumberStyles.Any, new NumberFormatInfo(), out var anchor);

						var tag = new Tag
						{
							Anchor = anchor,
							TagID = element.TagId,
							Type = TagType.Standalone,
							TextEquivalent = ((ElementPlaceholder)element).TextEquivalent
						};
						returnSegment.Add(tag);
					}
				}
				else if (element is ElementTagPair)
				{
					if (tagsDone.Count > 0)
					{
						text += ((ElementTagPair)element).TagContent;
					}
					else
					{
						int.TryParse(element.TagId, NumberStyles.Any, new NumberFormatInfo(), out var anchor);

						var tag = new Tag
						{
							Anchor = anchor,
							TagID = element.TagId,
							Type = ((ElementTagPair)element).Type == Element.TagType.TagOpen ? TagType.Start : TagType.End,
							TextEquivalent = ((ElementTagPair)element).TagContent
						};
						returnSegment.Add(tag);
					}
				}
				else if (element is ElementLocked)
				{
					// A locked opening only pushes onto the stack; the text gathered until the
					// outermost closing becomes one LockedContent tag. For [Text "A", open, Text
					// "x", open, Text "y", close, close, Text "B"], the inner close just pops at
					// count 2 and the outer close emits a tag with "xy". The result is Text "A",
					// tag "xy", Text "B".
					if (((ElementLocked)element).Type == Element.TagType.TagOpen)
					{
						tagsDone.Push(element);
					}
					else
					{
						if (tagsDone.Count == 1)
						{
							int.TryParse(element.TagId, NumberStyles.Any, new NumberFormatInfo(), out var anchor);
							var lockedContentTag = new Tag
							{
								Anchor = anchor,
								TagID = element.TagId,
								Type = TagType.LockedContent,
								TextEquivalent = text
							};
							returnSegment.Add(lockedContentTag);
							// Cleared so that the next locked region starts with empty text.
							text = string.Empty;
						}

						tagsDone.Pop();
					}
				}
			}

			return returnSegment;
		}

		public ImportResult AddTranslationUnit(TranslationUnit translationUnit, ImportSettings settings)
		{
			throw new NotImplementedException();
		}

		public ImportResult[] AddTranslationUnits(TranslationUnit[] translationUnits, ImportSettings settings)
		{
			throw new NotImplementedException();
		}

		public ImportResult[] AddOrUpdateTranslationUnits(TranslationUnit[] translationUnits, int[] previousTranslationHashes, ImportSettings settings)
		{
			throw new NotImplementedException();
		}

		public ImportResult[] AddTranslationUnitsMasked(TranslationUnit[] translationUnits, ImportSettings settings, bool[] mask)
		{
			throw new NotImplementedException();
		}

		public ImportResult[] AddOrUpdateTranslationUnitsMasked(TranslationUnit[] translationUnits, int[] previousTranslationHashes, ImportSettings settings, bool[] mask)
		{
			throw new NotImplementedException();
		}

		public ImportResult UpdateTranslationUnit(TranslationUnit translationUnit)
		{
			throw new NotImplementedException();
		}

		public ImportResult[] UpdateTranslationUnits(TranslationUnit[] translationUnits)
		{
			throw new NotImplementedException();
		}
	}
}
