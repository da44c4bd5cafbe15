/*
 * Holds the translation window's shared state in one process-wide object and runs searches and
 * memory writes against it. That state covers providers, language pair, search and penalty
 * settings, the source and target documents, fonts and fields. LookupTranslations and Concordance
 * each start a BackgroundWorker that walks TranslationProviders in order and gathers
 * result/provider pairs into a linked list, handed to LookupFinished or ConcordanceFinished on
 * completion. Confirm and the two AddAsNewTranslation overloads build or edit a translation unit
 * from the documents, attach field values, write it to a file-based or server-based memory and
 * save it, reporting the outcome as an ImportResult instead of throwing. Serialize and Deserialize
 * persist state through a helper, and InitializeDefaults supplies the values that ResetDefaults
 * and a failed load fall back to.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Documents;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Utilities.TWindow.Controls;
using Garletor.Utilities.TWindow.ViewModels;

using LP = Garletor.LanguagePlatform.TranslationMemory;


namespace Garletor.Utilities.TWindow
{
	/// <summary>
	/// Members mostly read and write through Instance, so constructing another DataProvider with
	/// the internal constructor replaces the shared instance.
	/// </summary>
	public class DataProvider
	{
		/// <summary>
		/// Set by the constructor and by the Instance getter; the most recently constructed object
		/// is the one every member works on.
		/// </summary>
		private static DataProvider			instance;
		/// <summary>
		/// Failures in background work, provider writes and state loading are logged here rather
		/// than rethrown.
		/// </summary>
		private log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		private Garletor.LanguagePlatform.Core.LanguagePair languageDirection = new Garletor.LanguagePlatform.Core.LanguagePair();

		internal DataProvider()
		{
			// Must come before the two initializers: they write through Instance, and with
			// instance still null the getter would construct another DataProvider, whose
			// constructor would do the same again without end.
			instance = this;
			InitializeCollections();
			InitializeDefaults();
		}

		public event LanguageSettingsEventHandler FontFamilyChanged;

		public event ResultsEventHandler LookupFinished;

		public event ResultsEventHandler ConcordanceFinished;

		public event LanguageDirectionEventHandler LanguageDirectionChanged;

		/// <summary>
		/// Creates the object on first access when none has been constructed yet.
		/// </summary>
		public static DataProvider Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new DataProvider();
				}

				return instance;
			}
		}

		public ObservableCollection<TranslationProviderContainer> TranslationProviders { get; set; }

		public List<DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer>> LookupResults { get; set; }

		public Dictionary<string, int> TranslationServers { get; set; }

		public Dictionary<Uri, Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel.UserCredentials> StoredCredentials { get; set; }

		/// <summary>
		/// The setter raises LanguageDirectionChanged on every assignment, even if the same pair is
		/// assigned again, so InitializeDefaults fires it too.
		/// </summary>
		public Garletor.LanguagePlatform.Core.LanguagePair LanguageDirection
		{
			get
			{
				return languageDirection;
			}
			set
			{
				languageDirection = value;
				if (LanguageDirectionChanged != null)
				{
					LanguageDirectionChanged();
				}
			}
		}

		public SearchSettings SearchSettings { get; set; }

		public FlowDocument SourceDocument { get; set; }

		public FlowDocument TargetDocument { get; set; }

		public Point WindowSize { get; set; }

		/// <summary>
		/// When false, lookup and concordance stop after the first provider that yields at least
		/// one result.
		/// </summary>
		public bool ShowAll { get; set; }

		public int MinScore { get; set; }

		public int MaxResult { get; set; }

		public int MinConcordanceScore { get; set; }

		public int MaxConcordanceResult { get; set; }

		public SearchMode SearchMode { get; set; }

		public bool ApplyBestMatch { get; set; }

		public int MissingFormattingPenalty { get; set; }

		public int DifferentFormattingPenalty { get; set; }

		public int MulitplyTranslationPenalty { get; set; }

		public int AutoLocalizationPenalty { get; set; }

		public int TextReplacementPenalty { get; set; }

		public bool AlwaysOnTop { get; set; }

		public bool AutoActivate { get; set; }

		public bool ShowFields { get; set; }

		public int ShowFieldsCount { get; set; }

		/// <summary>
		/// Keyed by language; RaiseFontChanged falls back to Tahoma at size 11 for a language with
		/// no entry.
		/// </summary>
		public Dictionary<Language, LanguageSettings> StoredFonts { get; set; }

		/// <summary>
		/// Pairs each field with the provider it belongs to; UpdateTranslationUnit copies values
		/// only from entries whose provider matches.
		/// </summary>
		public ObservableCollection<DataLayer.KeyValuePair<FieldPairContainer, TranslationProviderContainer>> Fields { get; set; }

		public ObservableCollection<LP.Filter> Filters { get; set; }

		/// <summary>
		/// Searches enabled, lookup-enabled providers for the current source text and raises
		/// LookupFinished with whatever was collected, even if a provider threw part-way.
		/// </summary>
		public void LookupTranslations()
		{
			BackgroundWorker backgroundWorker = new BackgroundWorker();
			LinkedList<DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer>> results = new LinkedList<DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer>>();
			// RunWorkerCompleted is raised on the context that called RunWorkerAsync, so handlers
			// get the list after all work has ended.
			backgroundWorker.RunWorkerCompleted += delegate
			{
				if (LookupFinished != null)
				{
					LookupFinished(results);
				}
			};
			// Converted on the calling thread before the worker starts, because a FlowDocument is
			// bound to the thread that created it and cannot be read from the worker.
			Segment source = SourceDocument.ToSegment(LanguageDirection.SourceCulture);
			backgroundWorker.DoWork += delegate
			{
				// Rebuilds SearchSettings.Filters from Filters; the same SearchSettings object is
				// then passed to every provider.
				UpdateFilterSettings();
				SearchSettings searchSettings = SearchSettings;
				// Copied once, so a change to ShowAll during the search does not affect this run.
				bool showAll = ShowAll;
				try
				{
					// Providers are searched in collection order. Example: with three providers
					// where the first returns nothing and the second returns two results, ShowAll
					// false leaves two results and the third is never searched.
					foreach (TranslationProviderContainer item in Instance.TranslationProviders)
					{
						if (item.IsEnabled && item.IsLookupEnabled)
						{
							SearchResults searchResults = item.GetLanguageDirection(Instance.LanguageDirection).SearchSegment(searchSettings, source);
							foreach (SearchResult item2 in searchResults)
							{
								DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer> keyValuePair = new DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer>();
								keyValuePair.Key = item2;
								keyValuePair.Value = item;
								results.AddLast(keyValuePair);
							}
							if (results.Count > 0 && !showAll)
							{
								break;
							}
						}
					}
				}
				catch (Exception value)
				{
					// An exception from any provider ends the loop; results already added are
					// still delivered by RunWorkerCompleted.
					logger.Error("LookupTranslations.DoWork", value);
				}
			};
			backgroundWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Concordance search for a trimmed phrase; isTarget switches to target-side concordance.
		/// Unlike lookup, ShowAll is read from the property on each provider rather than copied
		/// first.
		/// </summary>
		public void Concordance(string phrase, bool isTarget)
		{
			phrase = phrase.Trim();
			BackgroundWorker backgroundWorker = new BackgroundWorker();
			LinkedList<DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer>> results = new LinkedList<DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer>>();
			backgroundWorker.RunWorkerCompleted += delegate
			{
				if (this.ConcordanceFinished != null)
				{
					this.ConcordanceFinished(results);
				}
			};
			backgroundWorker.DoWork += delegate
			{
				try
				{
					// Built fresh from the concordance score and result limits, so the Filters
					// applied by UpdateFilterSettings are not part of these settings.
					SearchSettings concordanceSearchSettings = GetConcordanceSearchSettings(isTarget);
					foreach (TranslationProviderContainer item in TranslationProviders)
					{
						if (item.IsEnabled && item.IsConcordanceEnabled)
						{
							SearchResults searchResults = item.GetLanguageDirection(LanguageDirection).SearchText(concordanceSearchSettings, phrase);
							foreach (SearchResult item2 in searchResults)
							{
								DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer> keyValuePair = new DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer>();
								keyValuePair.Key = item2;
								keyValuePair.Value = item;
								results.AddLast(keyValuePair);
							}
							if (results.Count > 0 && !ShowAll)
							{
								break;
							}
						}
					}
				}
				catch (Exception value)
				{
					logger.Error("DataProvider.Concordance", value);
				}
			};
			backgroundWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Builds a unit from the current documents and writes it to the first provider that is
		/// both enabled and update-enabled, then returns; later providers are not written. If none
		/// qualifies in a non-empty collection, the newly constructed ImportResult is returned
		/// unchanged.
		/// </summary>
		public ImportResult AddAsNewTranslation()
		{
			try
			{
				System.Globalization.CultureInfo sourceCulture = System.Globalization.CultureInfo.GetCultureInfo(LanguageDirection.SourceCulture.LCID);
				System.Globalization.CultureInfo targetCulture = System.Globalization.CultureInfo.GetCultureInfo(LanguageDirection.TargetCulture.LCID);
				LanguagePair languageDirection = new LanguagePair(sourceCulture, targetCulture);
				TranslationUnit translationUnit = CreateNewTranslationUnit(languageDirection);
				ImportResult importResult = new ImportResult();
				if (TranslationProviders.Count > 0)
				{
					foreach (TranslationProviderContainer translationProvider in TranslationProviders)
					{
						TranslationProviderContainer translationProviderContainer = translationProvider;
						if (translationProvider.IsEnabled && translationProvider.IsUpdateEnabled)
						{
							// Field values are attached per provider, so only fields paired with
							// this provider are added before trimming.
							UpdateTranslationUnit(translationUnit, translationProvider);
							translationUnit.Trim();
							switch (translationProviderContainer.ProviderType)
							{
							case TranslationProviderContainer.ProviderTypes.FileBased:
							{
								FileBasedTranslationMemory fileBasedTranslationMemory = translationProviderContainer.TranslationProvider as FileBasedTranslationMemory;
								// File-based memories are written through their first language
								// direction, while server-based ones look up the direction
								// matching LanguageDirection.
								importResult = fileBasedTranslationMemory.LanguageDirections[0].AddTranslationUnit(translationUnit, GetImportSettings());
								fileBasedTranslationMemory.Save();
								break;
							}
							case TranslationProviderContainer.ProviderTypes.ServerBased:
							{
								ServerBasedTranslationMemory serverBasedTranslationMemory = translationProviderContainer.TranslationProvider as ServerBasedTranslationMemory;
								importResult = serverBasedTranslationMemory.GetLanguageDirection(LanguageDirection).AddTranslationUnit(translationUnit, GetImportSettings());
								serverBasedTranslationMemory.Save();
								break;
							}
							// OpenTransTrans and any other type write nothing and report
							// ErrorCode.System with Action Error.
							case TranslationProviderContainer.ProviderTypes.OpenTransTrans:
							default:
								importResult.ErrorCode = ErrorCode.System;
								importResult.Action = LP.Action.Error;
								break;
							}
							return importResult;
						}
					}
				}
				else
				{
					// An empty provider collection is reported as TMNotFound.
					importResult.Action = LP.Action.Error;
					importResult.ErrorCode = ErrorCode.TMNotFound;
				}

				return importResult;
			}
			catch (Exception ex)
			{
				// Any exception is reported as TMNotFound with Action Error, whatever its cause.
				logger.Error("DataLayer.AddAsNewTranslation", ex);
				return new ImportResult
				{
					ErrorCode = ErrorCode.TMNotFound,
					Action = LP.Action.Error
				};
			}
		}

		/// <summary>
		/// Adds a new unit to the provider that produced the given result. A disabled provider
		/// yields Discard with ResourceNotAvailable, and a read-only one yields Discard with
		/// ReadonlyResource.
		/// </summary>
		public ImportResult AddAsNewTranslation(DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer> searchResult)
		{
			if (!searchResult.Value.IsEnabled)
			{
				return new ImportResult()
				{
					Action = LP.Action.Discard,
					ErrorCode = ErrorCode.ResourceNotAvailable
				};
			}

			if (!searchResult.Value.IsUpdateEnabled)
			{
				return new ImportResult()
				{
					Action = LP.Action.Discard,
					ErrorCode = ErrorCode.ReadonlyResource
				};
			}

			try
			{	
				var sourceCulture = System.Globalization.CultureInfo.GetCultureInfo(LanguageDirection.SourceCulture.LCID);
				var targetCulture = System.Globalization.CultureInfo.GetCultureInfo(LanguageDirection.TargetCulture.LCID);
				var languageDirection = new LanguagePair(sourceCulture, targetCulture);
				var translationUnit = CreateNewTranslationUnit(languageDirection);
				var importResult = new ImportResult();
				var matchingUnit = searchResult.Key.MemoryTranslationUnit;	
				var container = searchResult.Value;
				var translationProview = container.TranslationProvider.GetLanguageDirection(languageDirection);
				var searchSettings = GetExactMatchSearchSettings();
				// Exact-match search (minimum score 100) for the result's memory unit in its own
				// provider, used to check that the unit is still there before writing to that
				// provider.
				var results = translationProview.SearchTranslationUnit(searchSettings, matchingUnit);
				bool resultsExits = false; 
				if (results.Count > 0)
				{		
					resultsExits = true;
					// The written unit comes from the current documents and fields, not from
					// matchingUnit; matchingUnit only serves the existence check.
					UpdateTranslationUnit(translationUnit, container);	
					translationUnit.Trim();

					switch (container.ProviderType)
					{
						case TranslationProviderContainer.ProviderTypes.FileBased:
							var fileBased = container.TranslationProvider as FileBasedTranslationMemory;
							importResult = fileBased.LanguageDirections[0].AddTranslationUnit(translationUnit, GetImportSettings());
							fileBased.Save();
							break;
						case TranslationProviderContainer.ProviderTypes.ServerBased:
							var serverBased = container.TranslationProvider as ServerBasedTranslationMemory;
							importResult = serverBased.GetLanguageDirection(LanguageDirection).AddTranslationUnit(translationUnit, GetImportSettings());
							serverBased.Save();	
							break;
						case TranslationProviderContainer.ProviderTypes.OpenTransTrans:
						default:
							importResult.ErrorCode = ErrorCode.System;
							importResult.Action = LP.Action.Error;
							break;						
					}
				}	

				// No exact match falls back to the parameterless overload, which writes to the
				// first eligible provider and may pick a different one than the result came from.
				if (!resultsExits)
				{
					return AddAsNewTranslation();
				}

				return importResult;
			}
			catch (Exception ex)
			{
				// Exceptions are reported as TMNotFound with Action Error, as in the parameterless
				// overload.
				logger.Error("DataLayer.AddAsNewTranslation_KVP", ex);
				return new ImportResult()
				{
					ErrorCode = ErrorCode.TMNotFound,
					Action = LP.Action.Error
				};
			}
		}

		/// <summary>
		/// Overwrites the target of an exact-match memory unit with the current target text. Any
		/// score other than 100 is handed to AddAsNewTranslation(toUpdate); for example a 95 match
		/// adds a new unit rather than changing the existing one.
		/// </summary>
		public ImportResult Confirm(DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer> toUpdate)
		{
			try
			{
				if (!toUpdate.Value.IsEnabled)
				{
					return new ImportResult()
					{
						Action = LP.Action.Discard,
						ErrorCode = ErrorCode.ResourceNotAvailable
					};
				}
				if (!toUpdate.Value.IsUpdateEnabled)
				{
					return new ImportResult()
					{
						Action = LP.Action.Discard,
						ErrorCode = ErrorCode.ReadonlyResource
					};
				}
				var sourceCulture = System.Globalization.CultureInfo.GetCultureInfo(LanguageDirection.SourceCulture.LCID);
				var targetCulture = System.Globalization.CultureInfo.GetCultureInfo(LanguageDirection.TargetCulture.LCID);
				var languageDirection = new LanguagePair(sourceCulture, targetCulture);
				if (toUpdate.Key.ScoringResult.Match != 100)
				{
					return this.AddAsNewTranslation(toUpdate);
				}
				var matchingUnit = toUpdate.Key.MemoryTranslationUnit;
				var container = toUpdate.Value;
				var searchSettings = GetExactMatchSearchSettings();
				// If the provider has no direction for this pair, or the exact-match search finds
				// nothing, the method falls through to TMNotFound with Action Discard.
				var translationProview = container.TranslationProvider.GetLanguageDirection(languageDirection);
				if (translationProview != null)
				{
					var results = translationProview.SearchTranslationUnit(searchSettings, matchingUnit);
					if (results.Count > 0)
					{
						// The unit from the search result is edited in place: its target segment
						// is replaced by the plain target text and its use count raised by one
						// before being written back.
						matchingUnit.TargetSegment.Clear();
						matchingUnit.TargetSegment.Add(TargetDocument.ToPlain());
						matchingUnit.Trim();						
						matchingUnit.SystemFields.UseCount += 1;

						switch (container.ProviderType)
						{
							case TranslationProviderContainer.ProviderTypes.FileBased:
								var fileBased = container.TranslationProvider as FileBasedTranslationMemory;
								fileBased.LanguageDirections[0].UpdateTranslationUnit(matchingUnit);
								fileBased.Save();
								break;
							case TranslationProviderContainer.ProviderTypes.ServerBased:
								var serverBased = container.TranslationProvider as ServerBasedTranslationMemory;
								serverBased.GetLanguageDirection(LanguageDirection).UpdateTranslationUnit(matchingUnit);
								serverBased.Save();
								break;
							// OpenTransTrans and unknown types leave the memory untouched but the
							// in-memory unit is already modified.
							case TranslationProviderContainer.ProviderTypes.OpenTransTrans:
							default:
								return new ImportResult()
								{
									Action = LP.Action.Discard,
									ErrorCode = ErrorCode.System
								};
						}
						// Success is reported as ErrorCode.OK with Action Unknown, not Action
						// Overwrite.
						return new ImportResult()
						{
							Action = LP.Action.Unknown,
							ErrorCode = ErrorCode.OK
						};
					}
				}
				return new ImportResult()
				{
					ErrorCode = ErrorCode.TMNotFound,
					Action = LP.Action.Discard
				};
			}
			catch (Exception ex)
			{
				// Exceptions here are reported as ErrorCode.System with Action Discard, unlike the
				// TMNotFound used by AddAsNewTranslation.
				this.logger.Error("DataProvider.Confirm", ex);
				return new ImportResult()
				{
					Action = LP.Action.Discard,
					ErrorCode = ErrorCode.System
				};
			}
		}

		/// <summary>
		/// Reassigns every default and replaces the collections with new empty ones; anything still
		/// holding the old collections keeps the old objects. LanguageDirectionChanged is raised as
		/// part of this.
		/// </summary>
		public void ResetDefaults()
		{
			InitializeDefaults();
		}

		/// <summary>
		/// Does nothing when no handler is attached. Family and size are copied into new
		/// LanguageSettings objects, so handlers never receive the stored entries themselves.
		/// </summary>
		public void RaiseFontChanged()
		{
			if (Instance.FontFamilyChanged != null)
			{
				LanguageSettings sourceFont = new LanguageSettings();
				LanguageSettings targetFont = new LanguageSettings();
				Language sourceLanguage = new Language(LanguageDirection.SourceCulture);
				Language targetLanguage = new Language(LanguageDirection.TargetCulture);
				if (Instance.StoredFonts.ContainsKey(sourceLanguage))
				{
					sourceFont.FontFamily = Instance.StoredFonts[sourceLanguage].FontFamily;
					sourceFont.FontSize = Instance.StoredFonts[sourceLanguage].FontSize;
				}
				else
				{
					sourceFont.FontFamily = new System.Windows.Media.FontFamily("Tahoma");
					sourceFont.FontSize = 11;
				}
				if (Instance.StoredFonts.ContainsKey(targetLanguage))
				{
					targetFont.FontFamily = Instance.StoredFonts[targetLanguage].FontFamily;
					targetFont.FontSize = Instance.StoredFonts[targetLanguage].FontSize;
				}
				else
				{
					targetFont.FontFamily = new System.Windows.Media.FontFamily("Tahoma");
					targetFont.FontSize = 11;
				}
				Instance.FontFamilyChanged(sourceFont, targetFont);
			}
		}

		/// <summary>
		/// Before saving, records the host and port of each stored credential URI in
		/// TranslationServers. An existing host entry is kept, so a second URI with the same host
		/// but another port does not change the stored port.
		/// </summary>
		public void Serialize(string path)
		{
			Dictionary<System.Uri, Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel.UserCredentials>.Enumerator enumerator = StoredCredentials.GetEnumerator();
			while (enumerator.MoveNext())
			{
				KeyValuePair<System.Uri, Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel.UserCredentials> current = enumerator.Current;
				string host = current.Key.Host;
				int port = current.Key.Port;
				if (!TranslationServers.ContainsKey(host))
				{
					TranslationServers.Add(host, port);
				}
			}
			DataLayer.DataProviderSerializationHelper dataProviderSerializationHelper = new DataLayer.DataProviderSerializationHelper();
			dataProviderSerializationHelper.Serialize(path);
		}

		/// <summary>
		/// A false result from the helper only warns and leaves whatever was loaded; an exception
		/// warns, logs and restores defaults.
		/// </summary>
		public void Deserialize(string path)
		{
			try
			{
				DataLayer.DataProviderSerializationHelper dataProviderSerializationHelper = new DataLayer.DataProviderSerializationHelper();
				if (!dataProviderSerializationHelper.Deserialize(path))
				{
					MessageBox.Show("Can't fully restore previous state. Xml file may be replaced or corrupted.", "Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation);
				}
			}
			catch (Exception value)
			{
				MessageBox.Show("Can't fully restore previous state. Xml file may be replaced or corrupted.", "Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation);
				logger.Error("DataProvider.Deserialize", value);
				Instance.ResetDefaults();
			}
		}

		/// <summary>
		/// Reads only the Unicode text format of the data object. Null text, or any exception
		/// (logged at Debug level), yields an empty plain string and an empty document.
		/// </summary>
		public FlowDocument Extract(IDataObject data, out string plain)
		{
			try
			{
				string[] formats = data.GetFormats();
				FlowDocument flowDocument = new FlowDocument();
				TextRange textRange = new TextRange(flowDocument.ContentStart, flowDocument.ContentEnd);
				string text = (string)data.GetData(DataFormats.UnicodeText);
				if (text == null)
				{
					plain = string.Empty;
					return new FlowDocument();
				}
				UTF8Encoding uTF8Encoding = new UTF8Encoding();
				// The UTF-8 bytes are decoded back for the plain output and also loaded as plain
				// text into the document through the TextRange that spans it.
				byte[] bytes = uTF8Encoding.GetBytes(text);
				string @string = uTF8Encoding.GetString(bytes);
				plain = @string;
				using (MemoryStream memoryStream = new MemoryStream(bytes))
				{
					textRange.Load(memoryStream, DataFormats.Text);
				}
				return flowDocument;
			}
			catch (Exception value)
			{
				logger.Debug("DataProvider.Extract", value);
				plain = string.Empty;
				return new FlowDocument();
			}
		}

		/// <summary>
		/// Places the document's plain text on the clipboard under the Text format; if the
		/// clipboard cannot be accessed, a warning is logged and false is returned.
		/// </summary>
		public bool PopulateClipboard(FlowDocument content)
		{
			try
			{
				Clipboard.SetData(DataFormats.Text, content.ToPlain());
				return true;
			}
			catch (Exception value)
			{
				logger.Warn("DataProvider.PopulateClipboard\nClipboard is not accessible.", value);
				return false;
			}
		}

		/// <summary>
		/// Writes through Instance, so the instance field must already be set when this runs.
		/// </summary>
		internal void InitializeCollections()
		{
			Instance.TranslationProviders = new ObservableCollection<TranslationProviderContainer>();
			Instance.Fields = new ObservableCollection<DataLayer.KeyValuePair<FieldPairContainer, TranslationProviderContainer>>();
			Instance.Filters = new ObservableCollection<LP.Filter>();
		}

		/// <summary>
		/// Defaults: current culture as source and de-DE as target, scores of 70, five lookup and
		/// 30 concordance results, full search mode, and a 400 by 600 window size.
		/// </summary>
		internal void InitializeDefaults()
		{
			Instance.StoredCredentials = new Dictionary<Uri, Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel.UserCredentials>();
			Instance.TranslationServers = new Dictionary<string, int>();
			Instance.SearchSettings = new SearchSettings();
			Instance.LanguageDirection = new Garletor.LanguagePlatform.Core.LanguagePair(System.Globalization.CultureInfo.CurrentCulture, System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
			Instance.MinScore = 70;
			Instance.MaxResult = 5;
			Instance.MinConcordanceScore = 70;
			Instance.MaxConcordanceResult = 30;
			Instance.SearchMode = SearchMode.FullSearch;
			Instance.ApplyBestMatch = true;
			Instance.MissingFormattingPenalty = 1;
			Instance.DifferentFormattingPenalty = 1;
			Instance.MulitplyTranslationPenalty = 1;
			Instance.AutoLocalizationPenalty = 0;
			Instance.TextReplacementPenalty = 0;
			Instance.TargetDocument = new FlowDocument();
			Instance.SourceDocument = new FlowDocument();
			Instance.StoredFonts = new Dictionary<Language, LanguageSettings>();
			Instance.AlwaysOnTop = false;
			Instance.AutoActivate = true;
			Instance.ShowFields = true;
			Instance.ShowFieldsCount = 3;
			Instance.Fields = new ObservableCollection<DataLayer.KeyValuePair<FieldPairContainer, TranslationProviderContainer>>();
			Instance.Filters = new ObservableCollection<LP.Filter>();
			Instance.LookupResults = new List<DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer>>();
			Instance.ShowAll = true;
			Instance.SourceDocument = new FlowDocument();
			Instance.TargetDocument = new FlowDocument();
			Instance.TranslationProviders = new ObservableCollection<TranslationProviderContainer>();
			Instance.WindowSize = new Point(400.0, 600.0);
		}

		/// <summary>
		/// Wraps the text in a single run inside a single paragraph.
		/// </summary>
		private FlowDocument StringToFlow(string text)
		{
			Run run = new Run(text);
			Paragraph paragraph = new Paragraph(run);
			return new FlowDocument(paragraph);
		}

		/// <summary>
		/// Only MinScore is set, to 100; the other settings keep the library's defaults. Used to
		/// confirm that a unit still exists before writing.
		/// </summary>
		internal SearchSettings GetExactMatchSearchSettings()
		{
			return new SearchSettings
			{
				MinScore = 100
			};
		}

		/// <summary>
		/// Score and result limits are read at call time, so changes to the concordance settings
		/// apply to the next search.
		/// </summary>
		private SearchSettings GetConcordanceSearchSettings(bool isTarget)
		{
			return new SearchSettings
			{
				Mode = (isTarget ? SearchMode.TargetConcordanceSearch : SearchMode.ConcordanceSearch),
				MinScore = Instance.MinConcordanceScore,
				MaxResults = Instance.MaxConcordanceResult
			};
		}

		/// <summary>
		/// Existing fields are merged rather than replaced when an imported unit meets one already
		/// stored, and sublanguages are checked.
		/// </summary>
		internal ImportSettings GetImportSettings()
		{
			return new ImportSettings
			{
				CheckMatchingSublanguages = true,
				ExistingFieldsUpdateMode = ImportSettings.FieldUpdateMode.Merge
			};
		}

		/// <summary>
		/// If reading either document throws, the error is logged and the unit is still returned
		/// with whatever segments were set. Every unit is marked as an approved translation of TM
		/// origin and unknown format.
		/// </summary>
		internal TranslationUnit CreateNewTranslationUnit(Garletor.LanguagePlatform.Core.LanguagePair languageDirection)
		{
			TranslationUnit translationUnit = new TranslationUnit();
			try
			{
				translationUnit.SourceSegment = new Segment(languageDirection.SourceCulture);
				translationUnit.SourceSegment.Add(SourceDocument.ToPlain());
				translationUnit.TargetSegment = new Segment(languageDirection.TargetCulture);
				translationUnit.TargetSegment.Add(TargetDocument.ToPlain());
			}
			catch (Exception value)
			{
				logger.Error("DataProvider.CreateNewTranslationUnit", value);
			}
			translationUnit.ConfirmationLevel = ConfirmationLevel.ApprovedTranslation;

			translationUnit.Format = TranslationUnitFormat.Unknown;
			translationUnit.Origin = TranslationUnitOrigin.TM;
			translationUnit.Trim();
			return translationUnit;
		}

		private void UpdateTranslationUnit(TranslationUnit unit, TranslationProviderContainer container)
		{
			// Values are added only from entries in Fields paired with the given provider.
			// Entries whose value is null after InvalidateContainer are skipped.
			foreach (DataLayer.KeyValuePair<FieldPairContainer, TranslationProviderContainer> field in Fields)
			{
				// InvalidateContainer runs on every entry, whatever its provider, before
				// FieldValue is read.
				field.Key.InvalidateContainer();
				// Providers are matched by reference, so the same container instance must appear
				// in Fields and TranslationProviders.
				if (field.Value == container && field.Key.FieldValue != null)
				{
					unit.FieldValues.Add(field.Key.FieldValue);
				}
			}
		}

		/// <summary>
		/// Replaces the filter list on each call and skips filters already added, using the
		/// filter's own equality; for example Filters holding A, B, A gives A then B.
		/// </summary>
		private void UpdateFilterSettings()
		{
			SearchSettings.Filters = new List<LP.Filter>();
			foreach (LP.Filter filter in Instance.Filters)
			{
				if (!SearchSettings.Filters.Contains(filter))
				{
					SearchSettings.Filters.Add(filter);
				}
			}
		}
	}
}
