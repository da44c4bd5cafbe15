/*
 * Drives a WPF clipboard translation window. The class is a DependencyObject view model: its
 * dependency properties hold the source and target FlowDocuments, the lookup and concordance
 * result lists, the current selections and the panel visibility, and its commands are bound by the
 * window. When the clipboard changes and auto-activation is on, the handler extracts the content
 * into the source document, forces the window to the front and starts a lookup.
 * DataProvider.Instance runs each search and raises LookupFinished or ConcordanceFinished, which
 * fill the lists and close the waiting window the command opened. Every document replacement is
 * pushed to DataProvider.Instance. Many members use Window's named controls, so Window has to be
 * set before commands or events run.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.Utilities.TWindow.Controls;
using Garletor.Utilities.TWindow.DataLayer;
using Garletor.Utilities.TWindow.Interop;
using Garletor.Utilities.TWindow.Interop.Clipboard;
using Garletor.Utilities.TWindow.Properties;
using Garletor.Utilities.TWindow.Views;
using log4net;

namespace Garletor.Utilities.TWindow.ViewModels
{
    /// <summary>
    /// Derives from DependencyObject so that its state can live in dependency properties. Their
    /// change callbacks run the document synchronisation, the selection handling and the
    /// auto-activate write-back below, and the window binds to the same properties and commands.
    /// </summary>
    public class MainViewModel : DependencyObject
    {
        /// <summary>
        /// Created by InitializeClipboardListener, and its ClipboardContentChanged event drives
        /// auto-activation. It is disposed only on the shutdown branch of CloseImplementation; the
        /// minimize branch leaves it running, so clipboard changes still reach
        /// OnClipboardContentChanged while the window is hidden.
        /// </summary>
        internal DefaultClipboardListener listener;
        /// <summary>
        /// log4net logger named after the declaring type, which reflection finds when the field is
        /// initialised. Only the options command and the clipboard handler write to it.
        /// </summary>
        private ILog logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Opened by LookupTranslationsImplementation and ConcordanceImplementation, and closed by
        /// OnLookupFinished or OnConcordanceFinished. Each command overwrites the reference, so a
        /// finished handler closes whichever waiting window was opened most recently.
        /// </summary>
        private WaitingWindow waiting;
        /// <summary>
        /// Holds a value only while the modal options dialog is open, because ShowDialog blocks
        /// until it closes and the field is then reset to null. OnClipboardContentChanged returns
        /// early while it is set, so the clipboard is ignored during that time.
        /// </summary>
        private OptionsWindow optionsWindow;

        /// <summary>
        /// Commands are created first, so handlers that call ApplyTranslation or LookupTranslations
        /// find them. RaiseFontChanged is called after OnFontFamilyChanged is subscribed, so any
        /// font event it raises already reaches this instance. The lookup, concordance and language
        /// events are subscribed after that call.
        /// </summary>
        public MainViewModel()
        {
            InitializeCommands();
            InitializeClipboardListener();
            DataProvider.Instance.FontFamilyChanged += OnFontFamilyChanged;
            DataProvider.Instance.RaiseFontChanged();
            DataProvider.Instance.LanguageDirectionChanged += OnLanguageDirectionChanged;
            DataProvider.Instance.LookupFinished += OnLookupFinished;
            DataProvider.Instance.ConcordanceFinished += OnConcordanceFinished;
        }
        /// <summary>
        /// True if the last concordance search was performed on the target segment or false
        /// otherwise.
        /// </summary>
        public static bool IsLastConcordanceTarget { get; private set; }

        #region Main window object
        /// <summary>
        /// Assigned from outside after construction. Most commands and handlers read its named
        /// controls (the rich boxes, scrollers, panels and maximize button) and call Win32 helpers
        /// on its handle, so a null Window fails at the first such use.
        /// </summary>
        public MainWindow Window { get; set; }
        #endregion

        #region SourceDocument dependency property
        /// <summary>
        /// The change callback runs only when a different FlowDocument instance is assigned. Typing
        /// inside the current document does not call SetValue, so it does not resync
        /// DataProvider.Instance; the commands replace the document whenever they need the provider
        /// to see a new one.
        /// </summary>
        public static readonly DependencyProperty SourceDocumentProperty = DependencyProperty.Register(
            "SourceDocument",
            typeof(FlowDocument),
            typeof(MainViewModel),
            new PropertyMetadata(
                null,
                (obj, args) =>
                {
                    var mainViewModel = obj as MainViewModel;
                    mainViewModel.ValidateDataProvider();
                }));
        public FlowDocument SourceDocument
        {
            get { return (FlowDocument)GetValue(SourceDocumentProperty); }
            set { SetValue(SourceDocumentProperty, value); }
        }
        #endregion

        #region TargetDocument dependency property
        /// <summary>
        /// Uses the same callback as SourceDocument, so replacing either document pushes both
        /// current documents to DataProvider.Instance. TrimSourceTarget and the reset paths assign
        /// both documents, and each assignment triggers its own sync.
        /// </summary>
        public static readonly DependencyProperty TargetDocumentProperty = DependencyProperty.Register(
            "TargetDocument",
            typeof(FlowDocument),
            typeof(MainViewModel),
            new PropertyMetadata(
                null,
                (obj, args) =>
                {
                    var mainViewModel = obj as MainViewModel;
                    mainViewModel.ValidateDataProvider();
                }));
        public FlowDocument TargetDocument
        {
            get { return (FlowDocument)GetValue(TargetDocumentProperty); }
            set { SetValue(TargetDocumentProperty, value); }
        }
        #endregion

        #region SelectedSearchResult dependency property
        /// <summary>
        /// KeyValuePair here is compared with null and set to null, and null is the default. Each
        /// assignment of a different value runs OnSelectedSearchResultChanged, which shows the
        /// matches panel and copies the result's container and its memory path into the two
        /// SelectedSearchResultTM properties.
        /// </summary>
        public static readonly DependencyProperty SelectedSearchResultProperty = DependencyProperty.Register(
            "SelectedSearchResult",
            typeof(KeyValuePair<SearchResult, TranslationProviderContainer>),
            typeof(MainViewModel),
            new PropertyMetadata(
                null,
                (obj, args) =>
                {
                    var sender = obj as MainViewModel;
                    sender.OnSelectedSearchResultChanged();
                }));
        public KeyValuePair<SearchResult, TranslationProviderContainer> SelectedSearchResult
        {
            get { return (KeyValuePair<SearchResult, TranslationProviderContainer>)GetValue(SelectedSearchResultProperty); }
            set { SetValue(SelectedSearchResultProperty, value); }
        }
        #endregion

        #region LookupResults dependency property
        /// <summary>
        /// The default collection is created once in the metadata and is shared by every
        /// MainViewModel until a setter replaces it. The code here never clears a list; it assigns
        /// a new collection, or null when a concordance search starts.
        /// </summary>
        public static readonly DependencyProperty LookupResultsProperty = DependencyProperty.Register(
            "LookupResults",
            typeof(ObservableCollection<KeyValuePair<SearchResult, TranslationProviderContainer>>),
            typeof(MainViewModel),
            new PropertyMetadata(new ObservableCollection<KeyValuePair<SearchResult, TranslationProviderContainer>>()));
        public ObservableCollection<KeyValuePair<SearchResult, TranslationProviderContainer>> LookupResults
        {
            get { return (ObservableCollection<KeyValuePair<SearchResult, TranslationProviderContainer>>)GetValue(LookupResultsProperty); }
            set { SetValue(LookupResultsProperty, value); }
        }
        #endregion

        #region ConcordanceResults dependency property
        /// <summary>
        /// Set to null when a lookup starts. SelectNextMatchCanExecute tests this list first, and
        /// GetSelectedSearchResultIndex falls back to it only when LookupResults is null, so
        /// nulling the other list tells both which search is active.
        /// </summary>
        public static readonly DependencyProperty ConcordanceResultsProperty = DependencyProperty.Register(
            "ConcordanceResults",
            typeof(ObservableCollection<KeyValuePair<SearchResult, TranslationProviderContainer>>),
            typeof(MainViewModel),
            new PropertyMetadata(new ObservableCollection<KeyValuePair<SearchResult, TranslationProviderContainer>>()));
        public ObservableCollection<KeyValuePair<SearchResult, TranslationProviderContainer>> ConcordanceResults
        {
            get { return (ObservableCollection<KeyValuePair<SearchResult, TranslationProviderContainer>>)GetValue(ConcordanceResultsProperty); }
            set { SetValue(ConcordanceResultsProperty, value); }
        }
        #endregion

        #region SelectedConcordanceResult dependency property
        /// <summary>
        /// Registered without metadata, so it starts as null. OnConcordanceFinished selects the
        /// first result when any arrive, and ApplyTranslation then fills both documents from the
        /// selection.
        /// </summary>
        public static readonly DependencyProperty SelectedConcordanceResultProperty = DependencyProperty.Register(
            "SelectedConcordanceResult",
            typeof(KeyValuePair<SearchResult, TranslationProviderContainer>),
            typeof(MainViewModel));
        public KeyValuePair<SearchResult, TranslationProviderContainer> SelectedConcordanceResult
        {
            get { return (KeyValuePair<SearchResult, TranslationProviderContainer>)GetValue(SelectedConcordanceResultProperty); }
            set { SetValue(SelectedConcordanceResultProperty, value); }
        }
        #endregion

        #region SelectedData dependency property
        /// <summary>
        /// Key is the text to search and Value picks the side. Both are passed unchanged to
        /// DataProvider.Concordance, and Value is copied into IsLastConcordanceTarget when the
        /// results arrive.
        /// </summary>
        public static readonly DependencyProperty SelectedDataProperty = DependencyProperty.Register(
            "SelectedData",
            typeof(KeyValuePair<string, bool>),
            typeof(MainViewModel));
        public KeyValuePair<string, bool> SelectedData
        {
            get { return (KeyValuePair<string, bool>)GetValue(SelectedDataProperty); }
            set { SetValue(SelectedDataProperty, value); }
        }
        #endregion

        #region SelectedSearchResultTMPath dependency property
        /// <summary>
        /// Filled from the selected result's container by OnSelectedSearchResultChanged, through
        /// ToTMPath on the provider's Uri. It starts as an empty string.
        /// </summary>
        public static readonly DependencyProperty SelectedSearchResultTMPathProperty = DependencyProperty.Register(
            "SelectedSearchResultTMPath",
            typeof(string),
            typeof(MainViewModel),
            new PropertyMetadata(string.Empty));
        public string SelectedSearchResultTMPath
        {
            get { return (string)GetValue(SelectedSearchResultTMPathProperty); }
            set { SetValue(SelectedSearchResultTMPathProperty, value); }
        }
        #endregion

        #region SelectedSearchResultTM dependency property
        /// <summary>
        /// Container of the selected lookup result. It keeps its previous value when a new
        /// selection has no container or when the selection becomes null.
        /// </summary>
        public static readonly DependencyProperty SelectedSearchResultTMProperty = DependencyProperty.Register(
            "SelectedSearchResultTM",
            typeof(TranslationProviderContainer),
            typeof(MainViewModel),
            new PropertyMetadata(null));
        public TranslationProviderContainer SelectedSearchResultTM
        {
            get { return (TranslationProviderContainer)GetValue(SelectedSearchResultTMProperty); }
            set { SetValue(SelectedSearchResultTMProperty, value); }
        }
        #endregion

        #region MatchesPanelVisibilityProperty dependency property
        /// <summary>
        /// Collapsed by default and again whenever a lookup starts or a session resets. It becomes
        /// Visible when a lookup returns results or a lookup result is selected.
        /// </summary>
        public static readonly DependencyProperty MatchesPanelVisibilityProperty = DependencyProperty.Register(
            "MatchesPanelVisibility",
            typeof(Visibility),
            typeof(MainViewModel),
            new PropertyMetadata(Visibility.Collapsed));
        public Visibility MatchesPanelVisibility
        {
            get { return (Visibility)GetValue(MatchesPanelVisibilityProperty); }
            set { SetValue(MatchesPanelVisibilityProperty, value); }
        }
        #endregion

        #region ConcordanceMatchesPanelVisibilityProperty dependency property
        /// <summary>
        /// Shown only when a concordance search returns at least one result; every reset path
        /// collapses it again.
        /// </summary>
        public static readonly DependencyProperty ConcordanceMatchesPanelVisibilityProperty = DependencyProperty.Register(
            "ConcordanceMatchesPanelVisibility",
            typeof(Visibility),
            typeof(MainViewModel),
            new PropertyMetadata(Visibility.Collapsed));
        public Visibility ConcordanceMatchesPanelVisibility
        {
            get { return (Visibility)GetValue(ConcordanceMatchesPanelVisibilityProperty); }
            set { SetValue(ConcordanceMatchesPanelVisibilityProperty, value); }
        }
        #endregion

        #region SourceLanguageSettings dependency property
        /// <summary>
        /// The default instance is shared through the metadata until OnFontFamilyChanged assigns
        /// the settings that DataProvider sends.
        /// </summary>
        public static readonly DependencyProperty SourceLanguageSettingsProperty = DependencyProperty.Register(
            "SourceLanguageSettings",
            typeof(LanguageSettings),
            typeof(MainViewModel),
            new PropertyMetadata(new LanguageSettings()));
        public LanguageSettings SourceLanguageSettings
        {
            get { return (LanguageSettings)GetValue(SourceLanguageSettingsProperty); }
            set { SetValue(SourceLanguageSettingsProperty, value); }
        }
        #endregion

        #region TargetLanguageSettings dependency property
        public static readonly DependencyProperty TargetLanguageSettingsProperty = DependencyProperty.Register(
            "TargetLanguageSettings",
            typeof(LanguageSettings),
            typeof(MainViewModel),
            new PropertyMetadata(new LanguageSettings()));
        public LanguageSettings TargetLanguageSettings
        {
            get { return (LanguageSettings)GetValue(TargetLanguageSettingsProperty); }
            set { SetValue(TargetLanguageSettingsProperty, value); }
        }
        #endregion

        #region AutoActivate dependency property
        /// <summary>
        /// The default is read from DataProvider.Instance.AutoActivate once, when this static field
        /// is initialised, and not again for each instance. The callback writes every change back
        /// to DataProvider, which is the value OnClipboardContentChanged checks.
        /// </summary>
        public static readonly DependencyProperty AutoActivateProperty = DependencyProperty.Register(
            "AutoActivate",
            typeof(bool),
            typeof(MainViewModel),
            new PropertyMetadata(
                DataProvider.Instance.AutoActivate,
                (sender, args) =>
                {
                    MainViewModel window = sender as MainViewModel;
                    window.OnAutoActivateChanged();
                })
        );
        public bool AutoActivate
        {
            get { return (bool)GetValue(AutoActivateProperty); }
            set { SetValue(AutoActivateProperty, value); }
        }
        #endregion

        #region Fileds hovering

        #region ShowFields dependency property
        /// <summary>
        /// No metadata, so it is false until the options dialog closes and copies
        /// DataProvider.Instance.ShowFields.
        /// </summary>
        public static readonly DependencyProperty ShowFieldsProperty = DependencyProperty.Register(
            "ShowFields",
            typeof(bool),
            typeof(MainViewModel));
        public bool ShowFields
        {
            get { return (bool)GetValue(ShowFieldsProperty); }
            set { SetValue(ShowFieldsProperty, value); }
        }
        #endregion

        #region ShowFieldsCount dependency property
        /// <summary>
        /// The default count is read from DataProvider once, during static initialisation. The
        /// options command refreshes it after the dialog closes.
        /// </summary>
        public static readonly DependencyProperty ShowFieldsCountProperty = DependencyProperty.Register(
            "ShowFieldsCount",
            typeof(int),
            typeof(MainViewModel),
            new PropertyMetadata(DataProvider.Instance.ShowFieldsCount));
        public int ShowFieldsCount
        {
            get { return (int)GetValue(ShowFieldsCountProperty); }
            set { SetValue(ShowFieldsCountProperty, value); }
        }
        #endregion

        #endregion

        #region Commands
        /// <summary>
        /// Opens the options window
        /// </summary>
        public ICommand OptionsMenu { get; private set; }

        /// <summary>
        /// Closes main window
        /// </summary>
        public ICommand Close { get; private set; }

        /// <summary>
        /// Minimizes main window
        /// </summary>
        public ICommand Minimize { get; private set; }

        /// <summary>
        /// Maximizes/Restores main window
        /// </summary>
        public ICommand Maximize { get; private set; }

        /// <summary>
        /// Performs lookup translations
        /// </summary>
        public ICommand LookupTranslations { get; private set; }

        /// <summary>
        /// Performs concordance search
        /// </summary>
        public ICommand Concordance { get; private set; }

        /// <summary>
        /// Select the previous translation result
        /// </summary>
        public ICommand SelectPreviousMatch { get; private set; }

        /// <summary>
        /// Selects the next translation result
        /// </summary>
        public ICommand SelectNextMatch { get; private set; }

        /// <summary>
        /// Applies the selected translation result
        /// </summary>
        public ICommand ApplyTranslation { get; private set; }

        /// <summary>
        /// Adds current translation as a new translation unit
        /// </summary>
        public ICommand AddAsNewTranslation { get; private set; }

        /// <summary>
        /// Copies the source to target
        /// </summary>
        public ICommand CopySourceToTarget { get; private set; }

        /// <summary>
        /// Clears the target segment
        /// </summary>
        public ICommand ClearTargetSegment { get; private set; }

        /// <summary>
        /// Adds or overwrites the current translation unit
        /// </summary>
        public ICommand Confirm { get; private set; }

        /// <summary>
        /// Replaces the current clipboard content with the translation without storing
        /// </summary>
        public ICommand TranslateWithoutStoring { get; private set; }

        /// <summary>
        /// Sets the clipboard content to the current translation
        /// </summary>
        public ICommand CopyToClipboard { get; private set; }

        /// <summary>
        /// Removes the selected translation memory unit
        /// </summary>
        public ICommand RemoveTranslationUnit { get; private set; }

        /// <summary>
        /// Event for when a menu item is clicked.
        /// </summary>
        public ICommand InsertMenu { get; private set; }
        #endregion 

        #region Clipboard methods
        /// <summary>
        /// Called once by the constructor. The listener raises an event for every clipboard change,
        /// and OnClipboardContentChanged decides for each one whether to react.
        /// </summary>
        internal void InitializeClipboardListener()
        {
            listener = new DefaultClipboardListener();
            listener.ClipboardContentChanged += OnClipboardContentChanged;
        }

        /// <summary>
        /// Pairs each command action with its can-execute check. The checks read the current
        /// dependency properties and DataProvider state each time they are called, so they reflect
        /// whatever the last search or reset left behind.
        /// </summary>
        internal void InitializeCommands()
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
        /// ShowDialog blocks, so optionsWindow is non-null exactly while the dialog is open.
        /// Afterwards the bound settings are reloaded from DataProvider; assigning AutoActivate
        /// runs its callback, which writes the same value back. All Mediator registrations are then
        /// dropped. An exception is logged and not rethrown.
        /// </summary>
        private void OptionsMenuImplementation(object o)
        {
            try
            {
                optionsWindow = new OptionsWindow();
                optionsWindow.ShowDialog();
                optionsWindow = null;
                ShowFields = DataProvider.Instance.ShowFields;
                ShowFieldsCount = DataProvider.Instance.ShowFieldsCount;
                AutoActivate = DataProvider.Instance.AutoActivate;
                Mediator.Instance.UnregisterAll();
            }
            catch (Exception ex)
            {
                logger.Error("MainViewModel.OptionsMenuImplementation", ex);
            }
        }

        private bool OptionsMenuCanExecute(object o)
        {
            return true;
        }

        /// <summary>
        /// With AlwaysOnTop set, the close button disposes the clipboard listener and shuts the
        /// application down with exit code 0. Otherwise it only runs the Minimize command, so the
        /// process and the listener keep running.
        /// </summary>
        private void CloseImplementation(object o)
        {
            if (DataProvider.Instance.AlwaysOnTop)
            {
                listener.Dispose();
                App.Current.Shutdown(0);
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
        /// Focuses the source box after minimizing so that keyboard input goes there when the
        /// window is restored.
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
        /// Toggles between Maximized and Normal and swaps the button icon and tooltip to match. A
        /// Minimized window matches neither branch, so nothing changes in that state.
        /// </summary>
        private void MaximizeImplementation(object o)
        {
            if (Window.WindowState == WindowState.Maximized)
            {
                var image = Resources.maximize;
                Window.maximizeImage.Source = image.ToBitmapSource();
                Window.WindowState = WindowState.Normal;
                Window.sourceRichBox.Focus();
                Window.maximizeButton.ToolTip = "Maximize";
            }
            else if (Window.WindowState == WindowState.Normal)
            {
                var image = Resources.maximize_2;
                Window.maximizeImage.Source = image.ToBitmapSource();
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
        /// The waiting window is given the main window's size and position and is shown without
        /// being modal; OnLookupFinished closes it. Concordance state is cleared, and the target is
        /// replaced by an empty document, which syncs DataProvider before the search call. The
        /// cursor stays Wait until the results handler resets it.
        /// </summary>
        private void LookupTranslationsImplementation(object o)
        {
            waiting = new WaitingWindow() { ShowInTaskbar = false, Width = Window.Width, Height = Window.Height };
            waiting.Top = Window.Top;
            waiting.Left = Window.Left;
            waiting.Show();
            // With this list null, SelectNextMatchCanExecute falls through to LookupResults for
            // the lookup that follows.
            ConcordanceResults = null;
            // Clears the concordance selection so that ApplyTranslation and the previous/next
            // commands act only on the lookup selection.
            SelectedConcordanceResult = null;
            MatchesPanelVisibility = Visibility.Collapsed;
            Window.noMatchesPanel.Visibility = Visibility.Hidden;
            Window.scroller.Visibility = Visibility.Visible;
            Window.scrollerConcordance.Visibility = Visibility.Hidden;
            MatchesPanelVisibility = Visibility.Collapsed;
            Window.noMatchesPanel.Visibility = Visibility.Hidden;
            TargetDocument = new FlowDocument();
            Window.Cursor = Cursors.Wait;
            DataProvider.Instance.LookupTranslations();
        }

        /// <summary>
        /// Needs a source document, at least one translation provider, and source text that is
        /// neither whitespace only nor empty. A document that holds only spaces or line breaks is
        /// rejected by the IsWhitespace test before the final empty check.
        /// </summary>
        private bool LookupTranslationsCanExecute(object o)
        {
            if (this.SourceDocument == null || DataProvider.Instance.TranslationProviders == null || DataProvider.Instance.TranslationProviders.Count == 0)
            {
                return false;
            }
            var range = new TextRange(this.SourceDocument.ContentStart, this.SourceDocument.ContentEnd);
            if (range.Text.IsWhitespace())
            {
                return false;
            }
            return (range.Text != string.Empty);
        }

        /// <summary>
        /// The counterpart of the lookup command. It shows the same waiting window, clears the
        /// lookup list and selection, and switches the visible scroller to the concordance one. It
        /// then searches SelectedData.Key on the side given by SelectedData.Value;
        /// OnConcordanceFinished restores the cursor and closes the waiting window.
        /// </summary>
        private void ConcordanceImplementation(object o)
        {
            waiting = new WaitingWindow() { ShowInTaskbar = false, Width = Window.Width, Height = Window.Height };
            waiting.Top = Window.Top;
            waiting.Left = Window.Left;
            waiting.Show();
            // With LookupResults null, GetSelectedSearchResultIndex moves on to
            // ConcordanceResults, so navigation follows the concordance list.
            LookupResults = null;
            SelectedSearchResult = null;
            Window.Cursor = Cursors.Wait;
            Window.scroller.Visibility = Visibility.Hidden;
            Window.scrollerConcordance.Visibility = Visibility.Visible;
            ConcordanceMatchesPanelVisibility = Visibility.Collapsed;
            Window.noConcordanceMatchesPanel.Visibility = Visibility.Hidden;
            DataProvider.Instance.Concordance(SelectedData.Key, SelectedData.Value);
        }

        /// <summary>
        /// Requires a SelectedData value, at least one provider and a non-empty search key. A key
        /// of only spaces passes, because only null and empty strings are rejected.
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
            return !string.IsNullOrEmpty(SelectedData.Key);
        }

        /// <summary>
        /// One index serves whichever list is active. Starting a lookup nulls the concordance
        /// selection and starting a concordance nulls the lookup selection, so normally only one
        /// branch runs. Example: with the selection at index 2, item 1 is selected and
        /// ApplyTranslation copies it into the documents.
        /// </summary>
        private void SelectPreviousMatchImplementation(object o)
        {
            int selectedIndex = GetSelectedSearchResultIndex();
            if (this.SelectedConcordanceResult != null)
            {
                this.SelectedConcordanceResult = ConcordanceResults[selectedIndex - 1];
            }
            if (this.SelectedSearchResult != null)
            {
                this.SelectedSearchResult = LookupResults[selectedIndex - 1];
            }
            ApplyTranslation.Execute(null);
        }

        /// <summary>
        /// An index of -1 (no active list, or the selection is not in it) and an index of 0
        /// (already first) both disable the command.
        /// </summary>
        private bool SelectPreviousMatchCanExecute(object o)
        {
            int selectedIndex = GetSelectedSearchResultIndex();
            if (selectedIndex == -1)
            {
                return false;
            }
            return (selectedIndex != 0);
        }

        /// <summary>
        /// Mirrors SelectPreviousMatch. Example: in a list of four results with index 1 selected,
        /// item 2 becomes the selection and is applied to the documents.
        /// </summary>
        private void SelectNextMatchImplementation(object o)
        {
            int selectedIndex = GetSelectedSearchResultIndex();
            if (this.SelectedConcordanceResult != null)
            {
                this.SelectedConcordanceResult = ConcordanceResults[selectedIndex + 1];
            }
            if (this.SelectedSearchResult != null)
            {
                this.SelectedSearchResult = LookupResults[selectedIndex + 1];
            }
            ApplyTranslation.Execute(null);
        }

        /// <summary>
        /// Tests ConcordanceResults first, while GetSelectedSearchResultIndex tests LookupResults
        /// first; starting either search nulls the other list, so both pick the same list. Example:
        /// with 3 results, index 2 gives false. After a reset both lists are empty, so Count - 1 is
        /// -1 and an index of -1 also gives false.
        /// </summary>
        private bool SelectNextMatchCanExecute(object o)
        {
            int selectedIndex = GetSelectedSearchResultIndex();
            if (ConcordanceResults != null)
            {
                return selectedIndex != ConcordanceResults.Count - 1;
            }
            else
            {
                return (LookupResults != null && selectedIndex != LookupResults.Count - 1);
            }
        }

        /// <summary>
        /// A lookup result fills only the target, from ToFlowDocument(false). A concordance result
        /// replaces both documents, the source from ToFlowDocument(true). If both selections were
        /// set, the concordance one wins because it is applied last. Each assignment syncs
        /// DataProvider.
        /// </summary>
        private void ApplyTranslationImplementation(object o)
        {
            if (this.SelectedSearchResult != null)
            {
                this.TargetDocument = this.SelectedSearchResult.Key.ToFlowDocument(false);
                Window.targetRichBox.Focus();
            }
            if (this.SelectedConcordanceResult != null)
            {
                this.TargetDocument = this.SelectedConcordanceResult.Key.ToFlowDocument(false);
                this.SourceDocument = this.SelectedConcordanceResult.Key.ToFlowDocument(true);
                Window.targetRichBox.Focus();
            }
        }

        private bool ApplyTranslationCanExecute(object o)
        {
            if (this.SelectedSearchResult != null || this.SelectedConcordanceResult != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Trimming first rebuilds both documents as plain text, which removes formatting. The
        /// can-execute check is repeated after trimming because ConfirmImplementation calls Execute
        /// on this command directly.
        /// </summary>
        private void AddAsNewTranslationImplementation(object o)
        {
            this.TrimSourceTarget();
            if (this.AddAsNewTranslationCanExecute(null))
            {
                ImportResult importResult = null;
                // Without a selected lookup result, DataProvider adds a unit from its own copies
                // of the documents. Otherwise the selected result, with its container, is passed
                // to the overload.
                if (this.SelectedSearchResult == null || this.SelectedSearchResult.Key == null)
                {
                    importResult = DataProvider.Instance.AddAsNewTranslation();
                }
                else
                {
                    importResult = DataProvider.Instance.AddAsNewTranslation(this.SelectedSearchResult);
                }
                // Only Success changes any state. Every other code shows a warning and leaves the
                // documents, lists and selections as they were.
                switch (importResult.ErrorCode)
                {
                    case ErrorCode.System:
                        MessageBox.Show("Could not add new segment. Probably access problems.", "Warning", MessageBoxButton.OK);
                        break;
                    case ErrorCode.ReadonlyResource:
                        MessageBox.Show("Could not add new segment. Selected translation memory is read only.", "Warning", MessageBoxButton.OK);
                        break;
                    case ErrorCode.ResourceNotAvailable:
                        MessageBox.Show("Could not add new segment. Selected translation memory is disabled.", "Warning", MessageBoxButton.OK);
                        break;
                    case ErrorCode.Success:
                        // Puts the trimmed target text on the clipboard and hides the native
                        // window. It then resets the documents, both lists and both selections, so
                        // the next clipboard capture starts from an empty state. A clipboard
                        // failure only shows a message; the reset still runs.
                        string plainText = this.TargetDocument.ToPlain().Trim();
                        if (!SetClipboardText(plainText))
                        {
                            MessageBox.Show("Clipboard is not accessible. Please, check if you are running other applications accessing clipboard.", "Error", MessageBoxButton.OK);
                        }
                        MatchesPanelVisibility = Visibility.Collapsed;
                        ConcordanceMatchesPanelVisibility = Visibility.Collapsed;
                        MinimizeWindow();
                        this.SourceDocument = new FlowDocument();
                        this.TargetDocument = new FlowDocument();
                        LookupResults = new ObservableCollection<KeyValuePair<SearchResult, TranslationProviderContainer>>();
                        ConcordanceResults = new ObservableCollection<KeyValuePair<SearchResult, TranslationProviderContainer>>();
                        SelectedSearchResult = null;
                        SelectedConcordanceResult = null;
                        break;
                    default:
                        MessageBox.Show("Could not add new segment. Unknown internal error.", "Warning", MessageBoxButton.OK);
                        break;
                }
            }
            // Runs on every path, including when the repeated check failed or the import returned
            // an error.
            Window.sourceRichBox.Focus();
            MatchesPanelVisibility = Visibility.Collapsed;
        }

        /// <summary>
        /// False when there is no provider or either side is empty or whitespace. It is also false
        /// when a lookup result is selected and its memory source and target equal the trimmed
        /// documents. Example: unit 'Hello'/'Hallo' with source ' Hello ' and target 'Hallo' gives
        /// false; changing the target to 'Hallo!' gives true.
        /// </summary>
        private bool AddAsNewTranslationCanExecute(object o)
        {
            if (DataProvider.Instance.TranslationProviders == null || DataProvider.Instance.TranslationProviders.Count == 0)
            {
                return false;
            }
            if (this.TargetDocument.ToPlain() == string.Empty || this.TargetDocument.ToPlain().IsWhitespace() ||
                this.SourceDocument.ToPlain() == string.Empty || this.SourceDocument.ToPlain().IsWhitespace())
            {
                return false;
            }
            if (this.SelectedSearchResult != null)
            {
                string sourceText = this.SourceDocument.ToPlain().Trim();
                string targetText = this.TargetDocument.ToPlain().Trim();
                string translationMemorySource = this.SelectedSearchResult.Key.MemoryTranslationUnit.SourceSegment.ToPlain();
                string translationMemoryTarget = this.SelectedSearchResult.Key.MemoryTranslationUnit.TargetSegment.ToPlain();
                if (translationMemorySource.Equals(sourceText) && translationMemoryTarget.Equals(targetText))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Copies the formatting as well as the text. The source range is saved as RTF into a
        /// memory stream and loaded into the new, empty target document. The target is replaced,
        /// which syncs DataProvider, before the content is loaded into it.
        /// </summary>
        private void CopySourceToTargetImplementation(object o)
        {
            this.TargetDocument = new FlowDocument();
            TextRange textRange = new TextRange(this.TargetDocument.ContentStart, this.TargetDocument.ContentEnd);
            TextRange sourceRange = new TextRange(this.SourceDocument.ContentStart, this.SourceDocument.ContentEnd);
            MemoryStream stream = new MemoryStream();
            sourceRange.Save(stream, DataFormats.Rtf);
            // Rewinds the stream after Save; otherwise Load would begin reading at the end of the
            // written RTF.
            stream.Position = 0;
            textRange.Load(stream, DataFormats.Rtf);
            Window.targetRichBox.Focus();
        }

        /// <summary>
        /// Only the source is tested for null; the target is replaced by the implementation anyway.
        /// </summary>
        private bool CopySourceToTargetCanExecute(object o)
        {
            if (this.SourceDocument == null || this.SourceDocument.ToPlain() == string.Empty || this.SourceDocument.ToPlain().IsWhitespace())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Assigning a new empty document also updates DataProvider through the TargetDocument
        /// callback.
        /// </summary>
        private void ClearTargetSegmentImplementation(object o)
        {
            this.TargetDocument = new FlowDocument();
            Window.targetRichBox.Focus();
        }

        /// <summary>
        /// Enabled only when the target holds text other than whitespace.
        /// </summary>
        private bool ClearTargetSegmentCanExecute(object o)
        {
            if (string.IsNullOrEmpty(this.TargetDocument.ToPlain()) || this.TargetDocument.ToPlain().IsWhitespace())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Chooses between adding a new unit and confirming. With no selected lookup result and a
        /// passing add check, it adds. With a selection whose memory source differs from the
        /// trimmed source, it also adds. Everything else goes to DataProvider.Confirm. Example:
        /// memory source 'Hello' with document source 'Hello' confirms, while 'Hello!' adds a new
        /// unit.
        /// </summary>
        private void ConfirmImplementation(object o)
        {
            this.TrimSourceTarget();
            if (this.SelectedSearchResult == null && AddAsNewTranslationCanExecute(null))
            {
                this.AddAsNewTranslation.Execute(null);
                return;
            }
            if (this.SelectedSearchResult != null && AddAsNewTranslationCanExecute(null))
            {
                string sourceText = this.SourceDocument.ToPlain().Trim();
                string translationMemorySource = this.SelectedSearchResult.Key.MemoryTranslationUnit.SourceSegment.ToPlain();
                if (!translationMemorySource.Equals(sourceText))
                {
                    this.AddAsNewTranslation.Execute(null);
                    return;
                }
            }
            // Reached when the source matches the selected unit, or when the add check fails; in
            // the latter case the selection passed may be null.
            ImportResult importResult = DataProvider.Instance.Confirm(this.SelectedSearchResult);
            // Handles the error codes like AddAsNewTranslationImplementation does, with the
            // messages worded for confirming.
            switch (importResult.ErrorCode)
            {
                case ErrorCode.System:
                    MessageBox.Show("Could not confirm segment. Probably access problems.", "Warning", MessageBoxButton.OK);
                    break;
                case ErrorCode.ReadonlyResource:
                    MessageBox.Show("Could not confirm segment. Selected translation memory is read only.", "Warning", MessageBoxButton.OK);
                    break;
                case ErrorCode.ResourceNotAvailable:
                    MessageBox.Show("Could not confirm segment. Selected translation memory is disabled.", "Warning", MessageBoxButton.OK);
                    break;
                case ErrorCode.Success:
                    // On success the target goes to the clipboard, the window is both minimized
                    // through WindowState and hidden through Win32, and the documents, lists and
                    // selections are reset.
                    string plainText = this.TargetDocument.ToPlain().Trim();
                    if (!SetClipboardText(plainText))
                    {
                        MessageBox.Show("Clipboard is not accessible. Please, check if you are running other applications accessing clipboard.", "Error", MessageBoxButton.OK);
                    }
                    Window.WindowState = WindowState.Minimized;
                    this.SourceDocument = new FlowDocument();
                    this.TargetDocument = new FlowDocument();
                    MinimizeWindow();
                    MatchesPanelVisibility = Visibility.Collapsed;
                    ConcordanceMatchesPanelVisibility = Visibility.Collapsed;
                    LookupResults = new ObservableCollection<KeyValuePair<SearchResult, TranslationProviderContainer>>();
                    ConcordanceResults = new ObservableCollection<KeyValuePair<SearchResult, TranslationProviderContainer>>();
                    SelectedSearchResult = null;
                    SelectedConcordanceResult = null;
                    break;
                default:
                    MessageBox.Show("Could not confirm segment. Unknown internal error.", "Warning", MessageBoxButton.OK);
                    break;
            }
        }

        /// <summary>
        /// Checks only the providers and the target text. The implementation rechecks the source
        /// through AddAsNewTranslationCanExecute before it picks a path.
        /// </summary>
        private bool ConfirmCanExecute(object o)
        {
            if (DataProvider.Instance.TranslationProviders == null || DataProvider.Instance.TranslationProviders.Count == 0)
            {
                return false;
            }
            if (string.IsNullOrEmpty(this.TargetDocument.ToPlain()) || this.TargetDocument.ToPlain().IsWhitespace())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Puts the trimmed target on the clipboard without writing to any translation memory. It
        /// then hides the window and clears the documents, lists and panels.
        /// </summary>
        private void TranslateWithoutStoringImplementation(object o)
        {
            string plainText = this.TargetDocument.ToPlain().Trim();
            if (!SetClipboardText(plainText))
            {
                MessageBox.Show("Clipboard is not accessible. Please, check if you are running other applications accessing clipboard.", "Error", MessageBoxButton.OK);
            }
            MinimizeWindow();
            this.SourceDocument = new FlowDocument();
            this.TargetDocument = new FlowDocument();
            LookupResults = new ObservableCollection<KeyValuePair<SearchResult, TranslationProviderContainer>>();
            ConcordanceResults = new ObservableCollection<KeyValuePair<SearchResult, TranslationProviderContainer>>();
            MatchesPanelVisibility = Visibility.Collapsed;
            ConcordanceMatchesPanelVisibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Requires at least one provider and target text other than whitespace.
        /// </summary>
        private bool TranslateWithoutStoringCanExecute(object o)
        {
            if (DataProvider.Instance.TranslationProviders == null || DataProvider.Instance.TranslationProviders.Count == 0)
            {
                return false;
            }
            if (this.TargetDocument.ToPlain().IsWhitespace() || string.IsNullOrEmpty(this.TargetDocument.ToPlain()))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Performs the same steps as TranslateWithoutStoring. Its can-execute check, however, does
        /// not require a translation provider.
        /// </summary>
        private void CopyToClipboardImplementation(object o)
        {
            string plainText = this.TargetDocument.ToPlain().Trim();
            if (!SetClipboardText(plainText))
            {
                MessageBox.Show("Clipboard is not accessible. Please, check if you are running other applications accessing clipboard.", "Error", MessageBoxButton.OK);
            }
            MinimizeWindow();
            this.SourceDocument = new FlowDocument();
            this.TargetDocument = new FlowDocument();
            LookupResults = new ObservableCollection<KeyValuePair<SearchResult, TranslationProviderContainer>>();
            ConcordanceResults = new ObservableCollection<KeyValuePair<SearchResult, TranslationProviderContainer>>();
            MatchesPanelVisibility = Visibility.Collapsed;
            ConcordanceMatchesPanelVisibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Enabled whenever the target contains text other than whitespace.
        /// </summary>
        private bool CopyToClipboardCanExecute(object o)
        {
            if (this.TargetDocument.ToPlain().IsWhitespace() || string.IsNullOrEmpty(this.TargetDocument.ToPlain()))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The command parameter is the text to insert, and null or a single space becomes U+00A0.
        /// Example: ' ' inserts U+00A0 and 'ab' inserts 'ab'. The text replaces the selection of
        /// whichever rich box has focus, and if neither box has focus nothing is inserted.
        /// </summary>
        private void InsertMenuImplementation(object o)
        {
            string item;
            if (o == null)
            {
                item = "\u00A0";
            }
            else
            {
                item = o.ToString();
                if (item == " ")
                {
                    item = "\u00A0";
                }
            }
            if (Window.sourceRichBox.IsFocused)
            {
                TextSelection selection = Window.sourceRichBox.Selection;
                selection.Text = item;
                // Collapses the selection to a caret just after the inserted text, so the next
                // insertion does not overwrite it.
                Window.sourceRichBox.Selection.Select(selection.End, selection.End);
            }
            if (Window.targetRichBox.IsFocused)
            {
                TextSelection selection = Window.targetRichBox.Selection;
                selection.Text = item;
                Window.targetRichBox.Selection.Select(selection.End, selection.End);
            }
        }

        private bool InsertMenuCanExecute(object o)
        {
            return true;
        }


        /// <summary>
        /// Returns early when auto-activation is off, when the foreground window's title contains
        /// this application's own title text, while the options dialog is open, when there is no
        /// data object, or when Extract reports no chosen source. Otherwise the extracted document
        /// becomes the source, the target is emptied, the window is forced to the front and a
        /// lookup runs.
        /// </summary>
        private void OnClipboardContentChanged(object sender, ClipboardEventArgs args)
        {
            if (!DataProvider.Instance.AutoActivate)
            {
                return;
            }
            // Reads the title of the current foreground window through Win32, up to 100
            // characters.
            IntPtr hWnd = PInvoke.GetForegroundWindow();
            int length = PInvoke.GetWindowTextLength(hWnd);
            StringBuilder windowName = new StringBuilder(length);
            PInvoke.GetWindowText(hWnd, windowName, 100);
            string name = windowName.ToString();
            if (name.Contains("GARLETOR T-Window for Clipboard"))
            {
                return;
            }
            if (optionsWindow != null)
            {
                return;
            }
            if (args.DataObject == null)
            {
                this.logger.Debug("MainViewModel.OnClipboardContentChanged DataObject == null");
                return;
            }
            // An empty chosenSource after Extract means the clipboard held nothing usable, so the
            // current documents are left untouched.
            string chosenSource = string.Empty;
            FlowDocument sourceDocument = DataProvider.Instance.Extract(args.DataObject, out chosenSource);
            if (chosenSource == string.Empty)
            {
                return;
            }
            // Both assignments sync DataProvider before LookupTranslations runs.
            this.SourceDocument = sourceDocument;
            this.TargetDocument = new FlowDocument();
            // Forces the window to the foreground first, then shows it and restores it if it is
            // hidden or minimized.
            FocusWindow();
            if (!Window.IsVisible)
            {
                Window.Show();
            }
            if (Window.WindowState == WindowState.Minimized)
            {
                Window.WindowState = WindowState.Normal;
            }
            // Activate returns false when the system refuses to bring the window forward. After
            // each failure Topmost is set and then cleared, which raises the window without
            // leaving it topmost, and Focus is called. There are at most 100 attempts, with no
            // delay between them.
            for (int i = 0; i < 100; ++i)
            {
                if (Window.Activate())
                {
                    break;
                }
                Window.Topmost = true;
                Window.Topmost = false;
                Window.Focus();
            }
            this.LookupTranslations.Execute(null);
            Window.targetRichBox.Focus();
        }

        /// <summary>
        /// Copies the linked list into a new collection, one pair per result, and lets
        /// ScanForBestMatch choose the selection. This handler and OnConcordanceFinished touch
        /// DependencyObject and window members, which WPF allows only on the thread that created
        /// them.
        /// </summary>
        private void OnLookupFinished(System.Collections.Generic.LinkedList<KeyValuePair<SearchResult, TranslationProviderContainer>> results)
        {
            LookupResults = new ObservableCollection<KeyValuePair<SearchResult, TranslationProviderContainer>>();
            foreach (var item in results)
            {
                LookupResults.Add(new KeyValuePair<SearchResult, TranslationProviderContainer>(item.Key, item.Value));
            }
            this.ScanForBestMatch();
            Window.Cursor = Cursors.Arrow;
            // An empty result shows the no-matches panel; otherwise the matches panel is shown.
            if (LookupResults.Count == 0)
            {
                Window.noMatchesPanel.Visibility = Visibility.Visible;
            }
            else
            {
                MatchesPanelVisibility = Visibility.Visible;
            }
            DataProvider.Instance.RaiseFontChanged();
            // Closes the waiting window that the lookup command opened.
            waiting.Close();
            Window.targetRichBox.Focus();
        }

        /// <summary>
        /// Fills a new concordance collection. When results exist, the first one is selected
        /// without being applied; when none exist, the no-matches panel is shown instead.
        /// </summary>
        private void OnConcordanceFinished(System.Collections.Generic.LinkedList<KeyValuePair<SearchResult, TranslationProviderContainer>> results)
        {
            // Read when the results arrive, not when the search started, so a SelectedData changed
            // in between decides the flag.
            IsLastConcordanceTarget = SelectedData.Value;
            ConcordanceResults = new ObservableCollection<KeyValuePair<SearchResult, TranslationProviderContainer>>();
            foreach (var item in results)
            {
                ConcordanceResults.Add(new KeyValuePair<SearchResult, TranslationProviderContainer>(item.Key, item.Value));
            }
            Window.Cursor = Cursors.Arrow;
            waiting.Close();
            if (ConcordanceResults.Count == 0)
            {
                Window.noConcordanceMatchesPanel.Visibility = Visibility.Visible;
            }
            else
            {
                ConcordanceMatchesPanelVisibility = Visibility.Visible;
                SelectedConcordanceResult = ConcordanceResults[0];
            }
        }

        /// <summary>
        /// A null selection, as set by the reset paths, returns at once and leaves the panel and
        /// the memory properties as they were.
        /// </summary>
        private void OnSelectedSearchResultChanged()
        {
            if (this.SelectedSearchResult == null)
            {
                return;
            }
            this.MatchesPanelVisibility = Visibility.Visible;
            TranslationProviderContainer container = SelectedSearchResult.Value;
            if (container != null)
            {
                this.SelectedSearchResultTM = container;
                // Derives the displayed memory path from the provider's Uri with ToTMPath.
                this.SelectedSearchResultTMPath = container.TranslationProvider.Uri.ToTMPath();
            }
        }

        /// <summary>
        /// Keeps DataProvider.Instance.AutoActivate in step with the bound property;
        /// OnClipboardContentChanged reads it from there.
        /// </summary>
        private void OnAutoActivateChanged()
        {
            DataProvider.Instance.AutoActivate = this.AutoActivate;
        }

        /// <summary>
        /// The bound language settings are replaced as a whole whenever DataProvider reports a font
        /// change.
        /// </summary>
        private void OnFontFamilyChanged(LanguageSettings source, LanguageSettings target)
        {
            this.SourceLanguageSettings = source;
            this.TargetLanguageSettings = target;
        }

        /// <summary>
        /// Sets a rich box's Language only for the four listed culture names; for any other culture
        /// the box keeps its earlier Language. Spell checking ends up disabled on both boxes in
        /// every branch.
        /// </summary>
        private void OnLanguageDirectionChanged()
        {
            var pair = DataProvider.Instance.LanguageDirection;
            if (pair.SourceCultureName == "en-US" ||
                pair.SourceCultureName == "de-DE" ||
                pair.SourceCultureName == "fr-FR" ||
                pair.SourceCultureName == "es-ES")
            {
                Window.sourceRichBox.Language = System.Windows.Markup.XmlLanguage.GetLanguage(pair.SourceCultureName);
                Window.sourceRichBox.SpellCheck.IsEnabled = false;
            }
            else
            {
                Window.sourceRichBox.SpellCheck.IsEnabled = false;
            }
            if (pair.TargetCultureName == "en-US" ||
                pair.TargetCultureName == "de-DE" ||
                pair.TargetCultureName == "fr-FR" ||
                pair.TargetCultureName == "es-ES")
            {
                Window.targetRichBox.Language = System.Windows.Markup.XmlLanguage.GetLanguage(pair.TargetCultureName);
                Window.targetRichBox.SpellCheck.IsEnabled = false;
            }
            else
            {
                Window.targetRichBox.SpellCheck.IsEnabled = false;
            }
        }

        /// <summary>
        /// Called by both document change callbacks. It passes the current source and target
        /// documents to DataProvider.Instance.
        /// </summary>
        internal void ValidateDataProvider()
        {
            DataProvider.Instance.SourceDocument = this.SourceDocument;
            DataProvider.Instance.TargetDocument = this.TargetDocument;
        }

        #endregion

        /// <summary>
        /// Uses LookupResults whenever that list is non-null, even if empty, and ConcordanceResults
        /// only when it is null. Keys are compared with ==, and the loop keeps the last match.
        /// Example: keys [A, B, A] with A selected give 2. No list, or no match, gives -1.
        /// </summary>
        private int GetSelectedSearchResultIndex()
        {
            if (LookupResults != null)
            {
                int index = -1;
                for (int i = 0; i < LookupResults.Count; i++)
                {
                    if (LookupResults[i].Key == SelectedSearchResult.Key)
                    {
                        index = i;
                    }
                }
                return index;
            }
            else if (ConcordanceResults != null)
            {
                int index = -1;
                for (int i = 0; i < ConcordanceResults.Count; i++)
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
        /// The first result with a Match of 100 is selected and applied at once, whatever
        /// ApplyBestMatch says. Otherwise the first result is selected and applied only when
        /// ApplyBestMatch is set. Example: scores [87, 100, 100] select the second result; [92, 75]
        /// select the first.
        /// </summary>
        internal void ScanForBestMatch()
        {
            if (LookupResults == null || LookupResults.Count == 0)
            {
                return;
            }
            foreach (var result in LookupResults)
            {
                if (result.Key.ScoringResult.Match == 100)
                {
                    this.SelectedSearchResult = result;
                    this.ApplyTranslation.Execute(null);
                    return;
                }
            }
            this.SelectedSearchResult = LookupResults[0];
            if (DataProvider.Instance.ApplyBestMatch)
            {
                this.ApplyTranslation.Execute(null);
            }
        }

        /// <summary>
        /// Rebuilds each document as one paragraph holding one run of trimmed plain text, so
        /// formatting and paragraph structure are lost. Example: ' Hello ' becomes 'Hello'. Each
        /// assignment syncs DataProvider.
        /// </summary>
        internal void TrimSourceTarget()
        {
            string sourceText = this.SourceDocument.ToPlain().Trim();
            string targetText = this.TargetDocument.ToPlain().Trim();
            this.SourceDocument = new FlowDocument(new Paragraph(new Run(sourceText)));
            this.TargetDocument = new FlowDocument(new Paragraph(new Run(targetText)));
        }

        /// <summary>
        /// Sets the given text to clipboard.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private bool SetClipboardText(string text)
        {
            // Clipboard.SetText throws when the clipboard cannot be opened. The loop makes up to
            // 50 attempts 10 ms apart, so it waits about half a second in the worst case, and
            // returns false only if every attempt threw.
            bool result = false;
            for (int i = 0; i < 50; ++i)
            {
                try
                {
                    Clipboard.SetText(text);
                    result = true;
                    break;
                }
                catch (Exception)
                {
                    Thread.Sleep(10);
                }
            }
            return result;
        }

        /// <summary>
        /// Hides the native window with ShowWindow instead of changing WindowState.
        /// OnClipboardContentChanged brings it back through FocusWindow and Show.
        /// </summary>
        private void MinimizeWindow()
        {
            System.Windows.Interop.HwndSource hwndSource = PresentationSource.FromVisual(Window) as System.Windows.Interop.HwndSource;
            PInvoke.ShowWindow(hwndSource.Handle, ShowWindowCommands.Hide);
        }

        /// <summary>
        /// Attaches this thread's input to the foreground window's thread and sets the foreground
        /// lock timeout to 0 so SetForegroundWindow can take focus from another application. The
        /// timeout is then set to 200000. Because of SPIF_UPDATEINIFILE, both changes are
        /// system-wide and written to the user profile.
        /// </summary>
        private void FocusWindow()
        {
            System.Windows.Interop.HwndSource hwndSource = PresentationSource.FromVisual(Window) as System.Windows.Interop.HwndSource;
            uint foreThread = PInvoke.GetWindowThreadProcessId(PInvoke.GetForegroundWindow(), IntPtr.Zero);
            uint appThread = PInvoke.GetCurrentThreadId();
            PInvoke.AttachThreadInput(foreThread, appThread, true);
            PInvoke.SystemParametersInfo(SPI.SPI_SETFOREGROUNDLOCKTIMEOUT, 0, 0, SPIF.SPIF_SENDCHANGE | SPIF.SPIF_UPDATEINIFILE);
            PInvoke.ShowWindowAsync(hwndSource.Handle, ShowWindowCommands.Normal);
            PInvoke.SetForegroundWindow(hwndSource.Handle);
            PInvoke.SystemParametersInfo(SPI.SPI_SETFOREGROUNDLOCKTIMEOUT, 200000, 200000, SPIF.SPIF_SENDCHANGE | SPIF.SPIF_UPDATEINIFILE);
            // The foreground window is normally this one by now, so detaching names the pair of
            // threads that was attached.
            PInvoke.AttachThreadInput(foreThread, appThread, false);
        }
    }
}
