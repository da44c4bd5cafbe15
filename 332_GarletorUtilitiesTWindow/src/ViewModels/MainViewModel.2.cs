/*
 * Acts as the view model for a main window that takes text copied to the clipboard, looks up
 * translations for it through the shared DataProvider singleton, and lets the user pick, edit,
 * store or copy a translation back to the clipboard. The constructor builds the commands and the
 * clipboard listener, then subscribes to DataProvider events. A clipboard change fills
 * SourceDocument and starts a lookup, and the LookupFinished and ConcordanceFinished handlers fill
 * the result collections and close the waiting window that the command opened. Every change to
 * either document is mirrored into DataProvider through ValidateDataProvider. Window must be set
 * before any command or handler that touches window controls runs.
 */
using log4net;
using System.Collections.ObjectModel;
using System.Windows;
using Garletor.LanguagePlatform.TranslationMemory;
using System;
using System.Windows.Documents;
using System.ComponentModel;
using Garletor.Utilities.TWindow.Views;
using Garletor.Utilities.TWindow.Interop.Clipboard;
using Garletor.Utilities.TWindow.Controls;
using System.Windows.Input;
using Garletor.Utilities.TWindow.DataLayer;
using System.Collections.Generic;
using System.Linq;
using Garletor.LanguagePlatform.Core;
using System.IO;
using Garletor.Utilities.TWindow.Interop;
using System.Text;
using System.Windows.Interop;
using System.Windows.Media;

namespace Garletor.Utilities.TWindow.ViewModels
{
	public class MainViewModel : DependencyObject
	{
		/// <summary>
		/// A change to either document calls ValidateDataProvider, which copies the current
		/// document instances into DataProvider.
		/// </summary>
		public static readonly DependencyProperty SourceDocumentProperty =
			DependencyProperty.Register("SourceDocument", typeof(FlowDocument), typeof(MainViewModel), new PropertyMetadata(null, (obj, args) => (obj as MainViewModel).ValidateDataProvider()));

		public static readonly DependencyProperty TargetDocumentProperty =
			DependencyProperty.Register("TargetDocument", typeof(FlowDocument), typeof(MainViewModel), new PropertyMetadata(null, (obj, args) => (obj as MainViewModel).ValidateDataProvider()));

		/// <summary>
		/// Assigning a lookup result runs OnSelectedSearchResultChanged, which shows the matches
		/// panel and records the result's translation memory container and path.
		/// </summary>
		public static readonly DependencyProperty SelectedSearchResultProperty =
			DependencyProperty.Register("SelectedSearchResult", typeof(DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer>), typeof(MainViewModel), new PropertyMetadata(null, (obj, args) => (obj as MainViewModel).OnSelectedSearchResultChanged()));

		/// <summary>
		/// The default collection is created once in the metadata and is shared by every instance
		/// until LookupResults is assigned, which is why the handlers below assign new collections.
		/// </summary>
		public static readonly DependencyProperty LookupResultsProperty =
			DependencyProperty.Register("LookupResults", typeof(ObservableCollection<DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer>>),
			typeof(MainViewModel), new PropertyMetadata(new ObservableCollection<DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer>>()));

		public static readonly DependencyProperty ConcordanceResultsProperty =
			DependencyProperty.Register("ConcordanceResults", typeof(ObservableCollection<DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer>>),
			typeof(MainViewModel), new PropertyMetadata(new ObservableCollection<DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer>>()));

		/// <summary>
		/// Unlike SelectedSearchResult, this property has no change callback, so selecting a
		/// concordance result does not touch the panel or the translation memory fields.
		/// </summary>
		public static readonly DependencyProperty SelectedConcordanceResultProperty =
			DependencyProperty.Register("SelectedConcordanceResult", typeof(DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer>),
			typeof(MainViewModel), new PropertyMetadata(null));

		public static readonly DependencyProperty SelectedDataProperty =
			DependencyProperty.Register("SelectedData", typeof(DataLayer.KeyValuePair<string, bool>), typeof(MainViewModel), new PropertyMetadata(null));

		public static readonly DependencyProperty SelectedSearchResultTMPathProperty =
			DependencyProperty.Register("SelectedSearchResultTMPath", typeof(string), typeof(MainViewModel), new PropertyMetadata(string.Empty));

		public static readonly DependencyProperty SelectedSearchResultTMProperty =
			DependencyProperty.Register("SelectedSearchResultTM", typeof(TranslationProviderContainer), typeof(MainViewModel), new PropertyMetadata(null));

		public static readonly DependencyProperty MatchesPanelVisibilityProperty =
			DependencyProperty.Register("MatchesPanelVisibility", typeof(Visibility), typeof(MainViewModel), new PropertyMetadata(Visibility.Collapsed));

		public static readonly DependencyProperty ConcordanceMatchesPanelVisibilityProperty =
			DependencyProperty.Register("ConcordanceMatchesPanelVisibility", typeof(Visibility), typeof(MainViewModel), new PropertyMetadata(Visibility.Collapsed));

		public static readonly DependencyProperty SourceLanguageSettingsProperty =
			DependencyProperty.Register("SourceLanguageSettings", typeof(LanguageSettings), typeof(MainViewModel), new PropertyMetadata(new LanguageSettings()));

		public static readonly DependencyProperty TargetLanguageSettingsProperty =
			DependencyProperty.Register("TargetLanguageSettings", typeof(LanguageSettings), typeof(MainViewModel), new PropertyMetadata(new LanguageSettings()));

		/// <summary>
		/// The default is read from DataProvider once, when the static fields initialize, and any
		/// later change is written back to DataProvider by OnAutoActivateChanged.
		/// </summary>
		public static readonly DependencyProperty AutoActivateProperty =
			DependencyProperty.Register("AutoActivate", typeof(bool), typeof(MainViewModel), new PropertyMetadata((DataProvider.Instance.AutoActivate), (sender, args) =>
			{
				(sender as MainViewModel).OnAutoActivateChanged();
			}));

		public static readonly DependencyProperty ShowFieldsProperty =
			DependencyProperty.Register("ShowFields", typeof(bool), typeof(MainViewModel), new PropertyMetadata());

		/// <summary>
		/// The default is read from DataProvider once, when the static fields initialize, and
		/// OptionsMenuImplementation refreshes it after the options dialog closes.
		/// </summary>
		public static readonly DependencyProperty ShowFieldsCountProperty =
			DependencyProperty.Register("ShowFieldsCount", typeof(int), typeof(MainViewModel), new PropertyMetadata((DataProvider.Instance.ShowFieldsCount)));

		private ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		public DefaultClipboardListener listener;
		/// <summary>
		/// Opened by the lookup and concordance commands and closed by the matching finished
		/// handler, so each close applies to the window opened most recently.
		/// </summary>
		private WaitingWindow waiting;
		/// <summary>
		/// Holds a value only while the options dialog is open, and OnClipboardContentChanged
		/// ignores clipboard changes whenever it is not null.
		/// </summary>
		private OptionsWindow optionsWindow;

		public MainWindow Window { get; set; }

		/// <summary>
		/// Static, so it is shared by all instances; OnConcordanceFinished sets it from
		/// SelectedData.Value when concordance results arrive.
		/// </summary>
		public static bool IsLastConcordanceTarget { get; private set; }

		public FlowDocument SourceDocument
		{
			get { return (FlowDocument)GetValue(SourceDocumentProperty); }
			set { SetValue(SourceDocumentProperty, value); }
		}

		public FlowDocument TargetDocument
		{
			get { return (FlowDocument)GetValue(TargetDocumentProperty); }
			set { SetValue(TargetDocumentProperty, value); }
		}

		public DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer> SelectedSearchResult
		{
			get { return (DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer>)GetValue(SelectedSearchResultProperty); }
			set { SetValue(SelectedSearchResultProperty, value); }
		}

		public string SelectedSearchResultTMPath
		{
			get { return (string)GetValue(SelectedSearchResultTMPathProperty); }
			set { SetValue(SelectedSearchResultTMPathProperty, value); }
		}

		public TranslationProviderContainer SelectedSearchResultTM
		{
			get { return (TranslationProviderContainer)GetValue(SelectedSearchResultTMProperty); }
			set { SetValue(SelectedSearchResultTMProperty, value); }
		}

		public ObservableCollection<DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer>> LookupResults
		{
			get { return (ObservableCollection<DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer>>)GetValue(LookupResultsProperty); }
			set { SetValue(LookupResultsProperty, value); }
		}

		public DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer> SelectedConcordanceResult
		{
			get { return (DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer>)GetValue(SelectedConcordanceResultProperty); }
			set { SetValue(SelectedConcordanceResultProperty, value); }
		}

		public ObservableCollection<DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer>> ConcordanceResults
		{
			get { return (ObservableCollection<DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer>>)GetValue(ConcordanceResultsProperty); }
			set { SetValue(ConcordanceResultsProperty, value); }
		}
		/// <summary>
		/// Its key is the text that is searched, and its bool value goes as the second argument to
		/// DataProvider.Concordance.
		/// </summary>
		public DataLayer.KeyValuePair<string, bool> SelectedData
		{
			get { return (DataLayer.KeyValuePair<string, bool>)GetValue(SelectedDataProperty); }
			set { SetValue(SelectedDataProperty, value); }
		}

		public Visibility MatchesPanelVisibility
		{
			get { return (Visibility)GetValue(MatchesPanelVisibilityProperty); }
			set { SetValue(MatchesPanelVisibilityProperty, value); }
		}

		public Visibility ConcordanceMatchesPanelVisibility
		{
			get { return (Visibility)GetValue(ConcordanceMatchesPanelVisibilityProperty); }
			set { SetValue(ConcordanceMatchesPanelVisibilityProperty, value); }
		}

		public LanguageSettings SourceLanguageSettings
		{
			get { return (LanguageSettings)GetValue(SourceLanguageSettingsProperty); }
			set { SetValue(SourceLanguageSettingsProperty, value); }
		}

		public LanguageSettings TargetLanguageSettings
		{
			get { return (LanguageSettings)GetValue(TargetLanguageSettingsProperty); }
			set { SetValue(TargetLanguageSettingsProperty, value); }
		}

		public bool AutoActivate
		{
			get { return (bool)GetValue(AutoActivateProperty); }
			set { SetValue(AutoActivateProperty, value); }
		}

		public bool ShowFields
		{
			get { return (bool)GetValue(ShowFieldsProperty); }
			set { SetValue(ShowFieldsProperty, value); }
		}

		public int ShowFieldsCount
		{
			get { return (int)GetValue(ShowFieldsCountProperty); }
			set { SetValue(ShowFieldsCountProperty, value); }
		}

		public ICommand OptionsMenu { get; private set; }
		public ICommand Close { get; private set; }
		public ICommand Minimize { get; private set; }
		public ICommand Maximize { get; private set; }
		public ICommand LookupTranslations { get; private set; }
		public ICommand Concordance { get; private set; }
		public ICommand SelectPreviousMatch { get; private set; }
		public ICommand SelectNextMatch { get; private set; }
		public ICommand ApplyTranslation { get; private set; }
		public ICommand AddAsNewTranslation { get; private set; }
		public ICommand CopySourceToTarget { get; private set; }
		public ICommand ClearTargetSegment { get; private set; }
		public ICommand Confirm { get; private set; }
		public ICommand TranslateWithoutStoring { get; private set; }
		public ICommand CopyToClipboard { get; private set; }
		public ICommand RemoveTranslationUnit { get; private set; }
		public ICommand InsertMenu { get; private set; }

		/// <summary>
		/// RaiseFontChanged runs right after the font handler is subscribed, so the source and
		/// target language settings are filled before the window first shows.
		/// </summary>
		public MainViewModel()
		{
			InitializeCommands();
			InitializeClipboardListener();
			DataProvider.Instance.FontFamilyChanged += new LanguageSettingsEventHandler(OnFontFamilyChanged);
			DataProvider.Instance.RaiseFontChanged();
			DataProvider.Instance.LanguageDirectionChanged += OnLanguageDirectionChanged;
			DataProvider.Instance.LookupFinished += OnLookupFinished;
			DataProvider.Instance.ConcordanceFinished += OnConcordanceFinished;
		}

		public void InitializeClipboardListener()
		{
			listener = new DefaultClipboardListener();
			// Each clipboard change then goes to OnClipboardContentChanged, which decides whether
			// to take the new text and start a lookup.
			listener.ClipboardContentChanged += new ClipboardEventDelegate(OnClipboardContentChanged);
		}

		/// <summary>
		/// Each command pairs an Implementation method with a CanExecute predicate from this class.
		/// </summary>
		public void InitializeCommands()
		{
			OptionsMenu = new Command(OptionsMenuImplementation, OptionsMenuCanExecute);
			Close = new Command(CloseImplementation, CloseCanExecute);
			Minimize = new Command(MinimizeImplementation, MinimizeCanExecute);
			Maximize = new Command(MaximizeImplementation, MazimizeCanExecute);
			LookupTranslations = new Command(LookupTranslationsImplementation, LookupTranslationsCanExecute);
			SelectPreviousMatch = new Command(SelectPreviousMatchImplementation, SelectPreviousMatchCanExecute);
			SelectNextMatch = new Command(SelectNextMatchImplementation, SelectNextMatchCanExecute);
			ApplyTranslation = new Command(ApplyTranslationImplementation, ApplyTranslationCanExecute);
			AddAsNewTranslation = new Command(AddAsNewTranslationImplementation, AddAsNewTranslationCanExecute);
			CopySourceToTarget = new Command(CopySourceToTargetImplementation, CopySourceToTargetCanExecute);
			ClearTargetSegment = new Command(ClearTargetSegmentImplementation, ClearTargetSegmentCanExecute);
			Confirm = new Command(ConfirmImplementation, ConfirmCanExecute);
			TranslateWithoutStoring = new Command(TranslateWithoutStoringImplementation, TranslateWithoutStoringCanExecute);
			CopyToClipboard = new Command(CopyToClipboardImplementation, CopyToClipboardCanExecute);
			Concordance = new Command(ConcordanceImplementation, ConcordanceCanExecute);
			InsertMenu = new Command(InsertMenuImplementation, InsertMenuCanExecute);
		}

		/// <summary>
		/// ShowDialog blocks until the dialog closes, then the three settings are copied back from
		/// DataProvider so the bound properties match what the user chose. Any exception is logged
		/// and not rethrown.
		/// </summary>
		private void OptionsMenuImplementation(object o)
		{
			try
			{
				optionsWindow = new OptionsWindow();
				optionsWindow.ShowDialog();
				// Clearing the field lets OnClipboardContentChanged react to clipboard changes
				// again.
				optionsWindow = null;

				ShowFields = DataProvider.Instance.ShowFields;
				ShowFieldsCount = DataProvider.Instance.ShowFieldsCount;
				AutoActivate = DataProvider.Instance.AutoActivate;

				Mediator.Instance.UnregisterAll();
			}
			catch (Exception e)
			{
				logger.Error("MainViewModel.OptionsMenuImplementation", e);
			}
		}

		private bool OptionsMenuCanExecute(object o)
		{
			return true;
		}

		/// <summary>
		/// With AlwaysOnTop set, the clipboard listener is disposed and the application shuts down
		/// with exit code 0; otherwise the command only minimizes.
		/// </summary>
		private void CloseImplementation(object o)
		{
			if (DataProvider.Instance.AlwaysOnTop)
			{
				listener.Dispose();
				Application.Current.Shutdown(0);
			}
			else
			{
				Minimize.Execute(null);
			}
		}

		private bool CloseCanExecute(object o)
		{
			return true;
		}

		/// <summary>
		/// Focus goes back to the source box after the state change so typing continues there.
		/// </summary>
		private void MinimizeImplementation(object o)
		{
			Window.WindowState = WindowState.Minimized;
			Window.sourceRichBox.Focus();
		}

		private bool MinimizeCanExecute(object o)
		{
			return true;
		}

		/// <summary>
		/// Switches between Maximized and Normal and swaps the button image and tooltip to match;
		/// when the window is Minimized, nothing happens.
		/// </summary>
		private void MaximizeImplementation(object o)
		{
			if (Window.WindowState == WindowState.Maximized)
			{
				System.Drawing.Bitmap img = Properties.Resources.maximize;
				Window.maximizeImage.Source = img.ToBitmapSource();
				Window.WindowState = WindowState.Normal;
				Window.sourceRichBox.Focus();
				Window.maximizeButton.ToolTip = "Maximize";
			}
			else if (Window.WindowState == WindowState.Normal)
			{
				System.Drawing.Bitmap img = Properties.Resources.maximize_2;
				Window.maximizeImage.Source = img.ToBitmapSource();
				Window.WindowState = WindowState.Maximized;
				Window.maximizeButton.ToolTip = "Restore down";
				Window.sourceRichBox.Focus();
			}
		}

		private bool MazimizeCanExecute(object o)
		{
			return true;
		}

		/// <summary>
		/// Covers the main window with a waiting window of the same size and position, then starts
		/// the lookup. OnLookupFinished closes that window and restores the cursor when the results
		/// arrive.
		/// </summary>
		private void LookupTranslationsImplementation(object o)
		{
			waiting = new WaitingWindow()
			{
				ShowInTaskbar = false,
				Width = Window.Width,
				Height = Window.Height
			};

			waiting.Top = Window.Top;
			waiting.Left = Window.Left;
			waiting.Show();

			// These are set to null rather than emptied because GetSelectedSearchResultIndex and
			// SelectNextMatchCanExecute choose which result list to use by checking for null.
			ConcordanceResults = null;
			SelectedConcordanceResult = null;

			MatchesPanelVisibility = Visibility.Collapsed;
			Window.noMatchesPanel.Visibility = Visibility.Collapsed;
			Window.scroller.Visibility = Visibility.Visible;
			Window.scrollerConcordance.Visibility = Visibility.Collapsed;

			MatchesPanelVisibility = Visibility.Collapsed;
			Window.noMatchesPanel.Visibility = Visibility.Collapsed;

			// The target is cleared before the lookup, so a translation from an earlier lookup is
			// not kept.
			TargetDocument = new FlowDocument();
			Window.Cursor = Cursors.Wait;
			DataProvider.Instance.LookupTranslations();
		}

		/// <summary>
		/// The command needs at least one translation provider and a source document whose text is
		/// not empty or whitespace.
		/// </summary>
		private bool LookupTranslationsCanExecute(object o)
		{
			if (SourceDocument == null || DataProvider.Instance.TranslationProviders == null || DataProvider.Instance.TranslationProviders.Count == 0)
			{
				return false;
			}
			else
			{
				TextRange textRange = new TextRange(SourceDocument.ContentStart, SourceDocument.ContentEnd);

				if (Extensions.IsWhitespace(textRange.Text))
				{
					return false;
				}

				return textRange.Text == string.Empty ? false : true;
			}
		}

		/// <summary>
		/// Works like the lookup command but for concordance: it nulls the lookup results so index
		/// helpers fall through to the concordance list, and switches the visible scroller.
		/// OnConcordanceFinished closes the waiting window.
		/// </summary>
		private void ConcordanceImplementation(object o)
		{
			waiting = new WaitingWindow()
			{
				ShowInTaskbar = false,
				Width = Window.Width,
				Height = Window.Height
			};

			waiting.Top = Window.Top;
			waiting.Left = Window.Left;
			waiting.Show();

			LookupResults = null;
			SelectedSearchResult = null;

			Window.Cursor = Cursors.Wait;

			Window.scroller.Visibility = Visibility.Collapsed;
			Window.scrollerConcordance.Visibility = Visibility.Visible;
			ConcordanceMatchesPanelVisibility = Visibility.Collapsed;
			Window.noConcordanceMatchesPanel.Visibility = Visibility.Collapsed;

			DataProvider.Instance.Concordance(SelectedData.Key, SelectedData.Value);
		}

		/// <summary>
		/// The command needs a selection with non-empty text and at least one translation provider.
		/// </summary>
		private bool ConcordanceCanExecute(object o)
		{
			if (SelectedData == null)
			{
				return false;
			}

			if (DataProvider.Instance.TranslationProviders == null || DataProvider.Instance.TranslationProviders.Count == 0)
			{
				return false;
			}

			return string.IsNullOrEmpty(SelectedData.Key) ? false : true;
		}

		/// <summary>
		/// The index comes from whichever list GetSelectedSearchResultIndex checks first, and the
		/// same index steps the selection in each list that has one. For example, index 2 selects
		/// item 1. The newly selected match is then copied into the target through
		/// ApplyTranslation.
		/// </summary>
		private void SelectPreviousMatchImplementation(object o)
		{
			int selectedIndex = GetSelectedSearchResultIndex();

			if (SelectedConcordanceResult != null)
			{
				SelectedConcordanceResult = ConcordanceResults[selectedIndex - 1];
			}

			if (SelectedSearchResult != null)
			{
				SelectedSearchResult = LookupResults[selectedIndex - 1];
			}

			ApplyTranslation.Execute(null);
		}

		/// <summary>
		/// The command is disabled when no selection is found (-1) or the first item is already
		/// selected (0).
		/// </summary>
		private bool SelectPreviousMatchCanExecute(object o)
		{
			int selectedIndex = GetSelectedSearchResultIndex();

			if (selectedIndex == -1)
			{
				return false;
			}

			return selectedIndex == 0 ? false : true;
		}

		/// <summary>
		/// Steps forward by one in the same way that SelectPreviousMatchImplementation steps back,
		/// then applies the new match to the target.
		/// </summary>
		private void SelectNextMatchImplementation(object o)
		{
			int selectedIndex = GetSelectedSearchResultIndex();

			if (SelectedConcordanceResult != null)
			{
				SelectedConcordanceResult = ConcordanceResults[selectedIndex + 1];
			}

			if (SelectedSearchResult != null)
			{
				SelectedSearchResult = LookupResults[selectedIndex + 1];
			}

			ApplyTranslation.Execute(null);
		}

		/// <summary>
		/// The concordance list is checked first, and the lookup list only when concordance is
		/// null. For example, with 3 concordance results the command is disabled at index 2 and
		/// enabled at index 1.
		/// </summary>
		private bool SelectNextMatchCanExecute(object o)
		{
			int selectedIndex = GetSelectedSearchResultIndex();

			if (ConcordanceResults != null)
			{
				return selectedIndex == ConcordanceResults.Count - 1 ? false : true;
			}
			else if (LookupResults != null)
			{
				return selectedIndex == LookupResults.Count - 1 ? false : true;
			}

			return false;
		}

		/// <summary>
		/// The target is replaced with the match converted to a flow document. When both selections
		/// are set, the concordance result wins because it is applied last.
		/// </summary>
		private void ApplyTranslationImplementation(object o)
		{
			if (SelectedSearchResult != null)
			{
				TargetDocument = SelectedSearchResult.Key.ToFlowDocument(false);
				Window.targetRichBox.Focus();
			}

			if (SelectedConcordanceResult != null)
			{
				TargetDocument = SelectedConcordanceResult.Key.ToFlowDocument(false);
				Window.targetRichBox.Focus();
			}
		}

		private bool ApplyTranslationCanExecute(object o)
		{
			if (SelectedSearchResult != null || SelectedConcordanceResult != null)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Trimming runs first, so the check and the stored text both use the trimmed plain text
		/// and all formatting is dropped. The check is repeated here because the command can be run
		/// directly from ConfirmImplementation.
		/// </summary>
		private void AddAsNewTranslationImplementation(object o)
		{
			TrimSourceTarget();

			if (AddAsNewTranslationCanExecute(null))
			{
				ImportResult result = null;

				// The cast to object makes this a reference null check on the key, so no
				// overloaded == on SearchResult is used.
				if (SelectedSearchResult == null || (object)SelectedSearchResult.Key == null)
				{
					result = DataProvider.Instance.AddAsNewTranslation();
				}
				else
				{
					result = DataProvider.Instance.AddAsNewTranslation(SelectedSearchResult);
				}

				// For each error code except OK, a warning is shown and the documents are left as
				// they are. On OK, the trimmed target goes to the clipboard, the window is hidden
				// and all documents, results and selections are reset.
				switch (result.ErrorCode)
				{
					case ErrorCode.AttemptToUpdateReadOnlyResource:
						MessageBox.Show("Could not add new segment. Probably access problems.", "Warning", MessageBoxButton.OK);
						break;
					case ErrorCode.ResourceIsReadOnly:
						MessageBox.Show("Could not add new segment. Selected translation memory is read only.", "Warning", MessageBoxButton.OK);
						break;
					case ErrorCode.ResourceIsDisabled:
						MessageBox.Show("Could not add new segment. Selected translation memory is disabled.", "Warning", MessageBoxButton.OK);
						break;
					case ErrorCode.OK:
						{
							string translation = TargetDocument.ToPlain().Trim();

							if (!SetClipboardText(translation))
							{
								MessageBox.Show("Clipboard is not accessible. Please, check if you are running other applications accessing clipboard.", "Error", MessageBoxButton.OK);
							}

							MatchesPanelVisibility = Visibility.Collapsed;
							ConcordanceMatchesPanelVisibility = Visibility.Collapsed;
							MinimizeWindow();
							SourceDocument = new FlowDocument();
							TargetDocument = new FlowDocument();
							LookupResults = new ObservableCollection<DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer>>();
							ConcordanceResults = new ObservableCollection<DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer>>();
							SelectedSearchResult = null;
							SelectedConcordanceResult = null;
						}
						break;
					default:
						MessageBox.Show("Could not add new segment. Unknown internal error.", "Warning", MessageBoxButton.OK);
						break;
				}
			}

			// Runs whether or not anything was added, so focus always returns to the source box.
			Window.sourceRichBox.Focus();
			MatchesPanelVisibility = Visibility.Collapsed;
		}

		/// <summary>
		/// Returns false when there is no provider, when either side is empty or whitespace, or
		/// when the selected match already holds the same trimmed source and target. For example,
		/// source "Hello " and target "Hallo" against a match "Hello"/"Hallo" gives false.
		/// </summary>
		private bool AddAsNewTranslationCanExecute(object o)
		{
			if (DataProvider.Instance.TranslationProviders == null || DataProvider.Instance.TranslationProviders.Count == 0)
			{
				return false;
			}
			else if (TargetDocument.ToPlain() == string.Empty || TargetDocument.ToPlain().IsWhitespace() || SourceDocument.ToPlain() == string.Empty || SourceDocument.ToPlain().IsWhitespace())
			{
				return false;
			}
			else
			{
				if (SelectedSearchResult != null)
				{
					string originalSource = SourceDocument.ToPlain().Trim();
					string originalTarget = TargetDocument.ToPlain().Trim();
					string searchResultSource = SelectedSearchResult.Key.MemoryTranslationUnit.SourceSegment.ToPlain();
					string searchResultTarget = SelectedSearchResult.Key.MemoryTranslationUnit.TargetSegment.ToPlain();

					if (searchResultSource.Equals(originalSource) && searchResultTarget.Equals(originalTarget))
					{
						return false;
					}
				}
				return true;
			}
		}

		/// <summary>
		/// Copies the source with its formatting by saving it as RTF into a memory stream and
		/// loading that stream into a fresh target document.
		/// </summary>
		private void CopySourceToTargetImplementation(object o)
		{
			TargetDocument = new FlowDocument();
			TextRange target = new TextRange(TargetDocument.ContentStart, TargetDocument.ContentEnd);
			TextRange source = new TextRange(SourceDocument.ContentStart, SourceDocument.ContentEnd);
			MemoryStream memoryStream = new MemoryStream();
			source.Save(memoryStream, DataFormats.Rtf);
			// The stream is rewound after Save so that Load reads the RTF from the start rather
			// than from the end.
			memoryStream.Seek(0, SeekOrigin.Begin);
			target.Load(memoryStream, DataFormats.Rtf);
			Window.targetRichBox.Focus();
		}

		private bool CopySourceToTargetCanExecute(object o)
		{
			if (SourceDocument == null || SourceDocument.ToPlain() == string.Empty || SourceDocument.ToPlain().IsWhitespace())
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// A new empty document replaces the target, and focus moves to the target box for typing.
		/// </summary>
		private void ClearTargetSegmentImplementation(object o)
		{
			TargetDocument = new FlowDocument();
			Window.targetRichBox.Focus();
		}

		private bool ClearTargetSegmentCanExecute(object o)
		{
			if (string.IsNullOrEmpty(TargetDocument.ToPlain()) || TargetDocument.ToPlain().IsWhitespace())
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Chooses between adding and confirming. With no selection and addable text, a new
		/// translation is added; with a selection whose source differs from the edited source, a
		/// new translation is also added. In every other case DataProvider.Confirm is called with
		/// the selection.
		/// </summary>
		private void ConfirmImplementation(object o)
		{
			TrimSourceTarget();

			if (SelectedSearchResult == null && AddAsNewTranslationCanExecute(null))
			{
				AddAsNewTranslation.Execute(null);
			}
			else
			{
				// For example, a match with source "Hello" and an edited source "Hello world"
				// gives an add. The same source with only the target edited goes on to Confirm.
				if (SelectedSearchResult != null)
				{
					if (AddAsNewTranslationCanExecute(null))
					{
						string originalSource = SourceDocument.ToPlain().Trim();
						string searchResultSource = SelectedSearchResult.Key.MemoryTranslationUnit.SourceSegment.ToPlain();

						if (!searchResultSource.Equals(originalSource))
						{
							AddAsNewTranslation.Execute(null);
							return;
						}
					}
				}

				// The error codes are handled as in AddAsNewTranslationImplementation: a warning
				// for each failure, and for OK a copy to the clipboard followed by a full reset.
				switch (DataProvider.Instance.Confirm(SelectedSearchResult).ErrorCode)
				{
					case ErrorCode.AttemptToUpdateReadOnlyResource:
						MessageBox.Show("Could not confirm segment. Probably access problems.", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
						break;
					case ErrorCode.ResourceIsReadOnly:
						MessageBox.Show("Could not confirm segment. Selected translation memory is read only!", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
						break;
					case ErrorCode.ResourceIsDisabled:
						MessageBox.Show("Could not confirm segment.Selected translation memory is disabled!", "Warning", MessageBoxButton.OK);
						break;
					case ErrorCode.OK:
						{
							string translation = TargetDocument.ToPlain().Trim();

							if (!SetClipboardText(translation))
							{
								MessageBox.Show("Clipboard is not accessible.Please, check if you are running other applications accessing clipboard.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
							}

							// The state is set to Minimized first, and then MinimizeWindow hides
							// the window through its native handle.
							Window.WindowState = WindowState.Minimized;
							SourceDocument = new FlowDocument();
							TargetDocument = new FlowDocument();
							MinimizeWindow();
							MatchesPanelVisibility = Visibility.Collapsed;
							ConcordanceMatchesPanelVisibility = Visibility.Collapsed;
							LookupResults = new ObservableCollection<DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer>>();
							ConcordanceResults = new ObservableCollection<DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer>>();
							SelectedSearchResult = null;
							SelectedConcordanceResult = null;
						}
						break;
					default:
						MessageBox.Show("Could not confirm segment.Unknown internal error.", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
						break;
				}
			}
		}

		/// <summary>
		/// Unlike adding, confirming does not look at the source text; it needs only a provider and
		/// a target that is not empty or whitespace.
		/// </summary>
		private bool ConfirmCanExecute(object o)
		{
			if (DataProvider.Instance.TranslationProviders == null || DataProvider.Instance.TranslationProviders.Count == 0)
			{
				return false;
			}
			else if (string.IsNullOrEmpty(TargetDocument.ToPlain()) || TargetDocument.ToPlain().IsWhitespace())
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// The trimmed target is copied to the clipboard and the window is hidden and reset, with
		/// no DataProvider call. The selections are left as they are.
		/// </summary>
		private void TranslateWithoutStoringImplementation(object o)
		{
			string translation = TargetDocument.ToPlain().Trim();

			if (!SetClipboardText(translation))
			{
				MessageBox.Show("Clipboard is not accessible. Please, check if you are running other applications accessing clipboard.", "Error", MessageBoxButton.OK);
			}

			MinimizeWindow();
			SourceDocument = new FlowDocument();
			TargetDocument = new FlowDocument();
			LookupResults = new ObservableCollection<DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer>>();
			ConcordanceResults = new ObservableCollection<DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer>>();
			MatchesPanelVisibility = Visibility.Collapsed;
			ConcordanceMatchesPanelVisibility = Visibility.Collapsed;
		}

		private bool TranslateWithoutStoringCanExecute(object o)
		{
			if (DataProvider.Instance.TranslationProviders == null || DataProvider.Instance.TranslationProviders.Count == 0)
			{
				return false;
			}
			else if (TargetDocument.ToPlain().IsWhitespace() || string.IsNullOrEmpty(TargetDocument.ToPlain()))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Follows the same steps as TranslateWithoutStoringImplementation. Only its CanExecute
		/// differs, since it does not require a translation provider.
		/// </summary>
		private void CopyToClipboardImplementation(object o)
		{
			string translation = TargetDocument.ToPlain().Trim();

			if (!SetClipboardText(translation))
			{
				MessageBox.Show("Clipboard is not accessible. Please, check if you are running other applications accessing clipboard.", "Error", MessageBoxButton.OK);
			}

			MinimizeWindow();
			SourceDocument = new FlowDocument();
			TargetDocument = new FlowDocument();
			LookupResults = new ObservableCollection<DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer>>();
			ConcordanceResults = new ObservableCollection<DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer>>();
			MatchesPanelVisibility = Visibility.Collapsed;
			ConcordanceMatchesPanelVisibility = Visibility.Collapsed;
		}

		private bool CopyToClipboardCanExecute(object o)
		{
			if (TargetDocument.ToPlain().IsWhitespace() || string.IsNullOrEmpty(TargetDocument.ToPlain()))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// A null parameter or a single space becomes a non-breaking space (U+00A0), and any other
		/// text is inserted as given. The text replaces the selection in whichever box has focus,
		/// then the selection collapses to its end so the caret sits after the inserted text.
		/// </summary>
		private void InsertMenuImplementation(object o)
		{
			string text;

			if (o == null)
			{
				text = "\u00A0";
			}
			else
			{
				text = o.ToString();

				if (text == " ")
				{
					text = "\u00A0";
				}
			}

			if (Window.sourceRichBox.IsFocused)
			{
				TextSelection editTextSelection = Window.sourceRichBox.Selection;
				editTextSelection.Text = text;
				Window.sourceRichBox.Selection.Select(editTextSelection.End, editTextSelection.End);
			}

			if (Window.targetRichBox.IsFocused)
			{
				TextSelection editTextSelection = Window.targetRichBox.Selection;
				editTextSelection.Text = text;
				Window.targetRichBox.Selection.Select(editTextSelection.End, editTextSelection.End);
			}
		}

		private bool InsertMenuCanExecute(object o)
		{
			return true;
		}

		/// <summary>
		/// A clipboard change is ignored when AutoActivate is off, when the foreground window title
		/// contains the fixed title string below, when the options dialog is open, when there is no
		/// data object, or when no text can be extracted. Otherwise the text becomes the source,
		/// the window is brought forward and a lookup starts.
		/// </summary>
		private void OnClipboardContentChanged(object sender, ClipboardEventArgs args)
		{
			if (!DataProvider.Instance.AutoActivate)
			{
				return;
			}

			IntPtr foregroundWindow = PInvoke.GetForegroundWindow();

			int currentLength = PInvoke.GetWindowTextLength(foregroundWindow);

			StringBuilder stringBuilder = new StringBuilder(currentLength);
			PInvoke.GetWindowText(foregroundWindow, stringBuilder, 100);
			string windowTitle = stringBuilder.ToString();

			if (windowTitle.Contains("GARLETOR T-Window for Clipboard"))
			{
				return;
			}

			if (optionsWindow != null)
			{
				return;
			}

			if (args.DataObject == null)
			{
				logger.Debug("MainViewModel.OnClipboardContentChanged DataObject == null");
				return;
			}

			string text = string.Empty;
			// Extract returns the document and gives the plain text through the out parameter.
			// Empty text leaves the current documents as they are.
			FlowDocument document = DataProvider.Instance.Extract(args.DataObject, out text);

			if (text == string.Empty)
				return;

			SourceDocument = document;
			// The target is cleared here so a translation of the previous source does not stay
			// beside the new text.
			TargetDocument = new FlowDocument();
			FocusWindow();

			if (!Window.IsVisible)
			{
				Window.Show();
			}

			if (Window.WindowState == WindowState.Minimized)
			{
				Window.WindowState = WindowState.Normal;
			}

			// Tries up to 100 times to activate the window, stopping at the first success. After
			// each failure it sets Topmost on and off to lift the window in the z-order and calls
			// Focus.
			for (int i = 0; i < 100; i++)
			{
				if (Window.Activate() == false)
				{
					Window.Topmost = true;
					Window.Topmost = false;
					Window.Focus();
				}
				else
				{
					break;
				}
			}

			// The lookup starts only after the window is shown and restored, so the waiting window
			// takes the window's current size and position.
			LookupTranslations.Execute(null);
			Window.targetRichBox.Focus();
		}

		/// <summary>
		/// The results are copied into a new collection that replaces the property, then the best
		/// match is picked before the panels are shown. An empty result shows the no-matches panel
		/// instead. RaiseFontChanged reapplies the language settings, and the waiting window opened
		/// by LookupTranslationsImplementation is closed.
		/// </summary>
		private void OnLookupFinished(LinkedList<DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer>> results)
		{
			LookupResults = new ObservableCollection<DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer>>();
			foreach (var result in results)
			{
				LookupResults.Add(new DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer>(result.Key, result.Value));
			}

			ScanForBestMatch();

			Window.Cursor = Cursors.Arrow;

			if (LookupResults.Count == 0)
			{
				Window.noMatchesPanel.Visibility = Visibility.Visible;
			}
			else
			{
				MatchesPanelVisibility = Visibility.Visible;
			}

			DataProvider.Instance.RaiseFontChanged();
			waiting.Close();
			Window.targetRichBox.Focus();
		}

		/// <summary>
		/// Records IsLastConcordanceTarget from SelectedData as it is when the results arrive. The
		/// first result is selected automatically but is not applied to the target.
		/// </summary>
		private void OnConcordanceFinished(LinkedList<DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer>> results)
		{
			IsLastConcordanceTarget = SelectedData.Value;
			ConcordanceResults = new ObservableCollection<DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer>>();

			foreach (var result in results)
			{
				ConcordanceResults.Add(new DataLayer.KeyValuePair<SearchResult, TranslationProviderContainer>(result.Key, result.Value));
			}

			Window.Cursor = Cursors.Arrow;
			waiting.Close();

			if (ConcordanceResults.Count != 0)
			{
				ConcordanceMatchesPanelVisibility = Visibility.Visible;
				SelectedConcordanceResult = ConcordanceResults[0];
			}
			else
			{
				Window.noConcordanceMatchesPanel.Visibility = Visibility.Visible;
			}
		}

		/// <summary>
		/// A null selection returns early, so the panel and the translation memory fields keep
		/// their previous values. Value is already typed as TranslationProviderContainer, so the as
		/// cast only guards against null.
		/// </summary>
		private void OnSelectedSearchResultChanged()
		{
			if (SelectedSearchResult == null)
			{
				return;
			}

			MatchesPanelVisibility = Visibility.Visible;
			var container = SelectedSearchResult.Value as TranslationProviderContainer;

			if (container != null)
			{
				SelectedSearchResultTM = container;
				SelectedSearchResultTMPath = container.TranslationProvider.Uri.ToTMPath();
			}
		}

		private void OnAutoActivateChanged()
		{
			DataProvider.Instance.AutoActivate = AutoActivate;
		}

		/// <summary>
		/// Raised by DataProvider and also called once from the constructor through
		/// RaiseFontChanged.
		/// </summary>
		private void OnFontFamilyChanged(LanguageSettings source, LanguageSettings target)
		{
			SourceLanguageSettings = source;
			TargetLanguageSettings = target;
		}

		/// <summary>
		/// Sets the XML language of a box only for en-US, de-DE, fr-FR and es-ES. Spell checking is
		/// switched off in both branches for both boxes.
		/// </summary>
		private void OnLanguageDirectionChanged()
		{
			LanguagePair languageDirection = DataProvider.Instance.LanguageDirection;

			if (languageDirection.SourceCultureName == "en-US" || languageDirection.SourceCultureName == "de-DE" || languageDirection.SourceCultureName == "fr-FR" ||
				languageDirection.SourceCultureName == "es-ES")
			{
				Window.sourceRichBox.Language = System.Windows.Markup.XmlLanguage.GetLanguage(languageDirection.SourceCultureName);
				Window.sourceRichBox.SpellCheck.IsEnabled = false;
			}
			else
			{
				Window.sourceRichBox.SpellCheck.IsEnabled = false;
			}

			if (languageDirection.TargetCultureName == "en-US" || languageDirection.TargetCultureName == "de-DE" || languageDirection.TargetCultureName == "fr-FR" ||
				languageDirection.TargetCultureName == "es-ES")
			{
				Window.targetRichBox.Language = System.Windows.Markup.XmlLanguage.GetLanguage(languageDirection.TargetCultureName);
				Window.targetRichBox.SpellCheck.IsEnabled = false;
			}
			else
			{
				Window.targetRichBox.SpellCheck.IsEnabled = false;
			}
		}

		/// <summary>
		/// Called by the change callbacks of both document properties, so DataProvider always holds
		/// the current instances.
		/// </summary>
		public void ValidateDataProvider()
		{
			DataProvider.Instance.SourceDocument = SourceDocument;
			DataProvider.Instance.TargetDocument = TargetDocument;
		}

		/// <summary>
		/// The lookup list is checked first: when it is not null, its index is returned even if
		/// concordance results exist. Every item is scanned and the last key equal (==) to the
		/// selected key wins. For example, keys [a, b, c] with b selected give 1, and -1 is
		/// returned when nothing matches.
		/// </summary>
		private int GetSelectedSearchResultIndex()
		{
			if (LookupResults != null)
			{
				var index = -1;

				for (var i = 0; i < LookupResults.Count; i++)
				{
					if (LookupResults[i].Key == SelectedSearchResult.Key)
					{
						index = i;
					}
				}

				return index;
			}

			if (ConcordanceResults != null)
			{
				var index = -1;

				for (var i = 0; i < ConcordanceResults.Count; i++)
				{
					if (ConcordanceResults[i].Key == SelectedConcordanceResult.Key)
					{
						index = i;
					}
				}

				return index;
			}

			return -1;
		}

		/// <summary>
		/// The first result with a Match of 100 is selected and applied at once. Otherwise the
		/// first result is selected, and it is applied only when ApplyBestMatch is set. For
		/// example, matches [87, 100, 95] select and apply the second. Each selection also runs
		/// OnSelectedSearchResultChanged.
		/// </summary>
		public void ScanForBestMatch()
		{
			if (LookupResults == null || LookupResults.Count == 0)
			{
				return;
			}

			foreach (var result in LookupResults)
			{
				if (result.Key.ScoringResult.Match == 100)
				{
					SelectedSearchResult = result;
					ApplyTranslation.Execute(null);
					return;
				}
			}

			SelectedSearchResult = LookupResults[0];

			if (DataProvider.Instance.ApplyBestMatch)
			{
				ApplyTranslation.Execute(null);
			}
		}

		/// <summary>
		/// Rebuilds both documents as a single paragraph holding one run of trimmed plain text,
		/// which drops all formatting. Both assignments trigger ValidateDataProvider.
		/// </summary>
		public void TrimSourceTarget()
		{
			var source = SourceDocument.ToPlain().Trim();
			var target = TargetDocument.ToPlain().Trim();
			SourceDocument = new FlowDocument(new Paragraph(new Run(source)));
			TargetDocument = new FlowDocument(new Paragraph(new Run(target)));
		}

		/// <summary>
		/// Tries up to 50 times with a 10 ms sleep after each failure, so the UI thread can be
		/// blocked for about half a second while another process holds the clipboard. Returns false
		/// only if every attempt throws.
		/// </summary>
		private bool SetClipboardText(string text)
		{
			bool result = false;

			for (int i = 0; i < 50; i++)
			{
				try
				{
					Clipboard.SetText(text);
					result = true;
					break;
				}
				catch (Exception)
				{
					System.Threading.Thread.Sleep(10);
				}
			}

			return result;
		}

		/// <summary>
		/// Hides the window through its native handle with ShowWindow Hide instead of setting
		/// WindowState. The window must already have a presentation source, or m is null.
		/// </summary>
		private void MinimizeWindow()
		{
			var m = PresentationSource.FromVisual(Window) as HwndSource;
			PInvoke.ShowWindow(m.Handle, ShowWindowCommands.Hide);
		}

		/// <summary>
		/// Called from OnClipboardContentChanged to bring the window to the front while another
		/// process holds the foreground. The thread ids found here are the pair whose input is
		/// attached and then detached.
		/// </summary>
		private void FocusWindow()
		{
			var m = PresentationSource.FromVisual(Window) as HwndSource;
			uint foregroundThreadId = PInvoke.GetWindowThreadProcessId(PInvoke.GetForegroundWindow(), IntPtr.Zero);
			uint currentThreadId = PInvoke.GetCurrentThreadId();
			// The foreground lock timeout is zeroed only while this thread's input is attached to
			// the foreground thread, so SetForegroundWindow is allowed to take focus from another
			// process. Afterwards the timeout is set to 200000 and the input of the same pair of
			// threads is detached again.
			PInvoke.AttachThreadInput(foregroundThreadId, currentThreadId, true);
			PInvoke.SystemParametersInfo(SPI.SPI_SETFOREGROUNDLOCKTIMEOUT, 0, 0, SPIF.SPIF_UPDATEINIFILE | SPIF.SPIF_SENDCHANGE);
			PInvoke.ShowWindowAsync(m.Handle, ShowWindowCommands.Normal);
			PInvoke.SetForegroundWindow(m.Handle);
			PInvoke.SystemParametersInfo(SPI.SPI_SETFOREGROUNDLOCKTIMEOUT, 200000, 200000, SPIF.SPIF_UPDATEINIFILE | SPIF.SPIF_SENDCHANGE);
			PInvoke.AttachThreadInput(foregroundThreadId, currentThreadId, false);
		}
	}
}
