using System;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
    /// <summary>
    /// Auto-suggest in a side-by-side view's target: when the user types a character of a word, the suggestions the
    /// providers have for the text before the caret are shown in a suggestion window; typing on narrows them, and
    /// accepting one (Tab, Enter, a double click) inserts what it adds to the typed text. The tag formatting window
    /// offers the active source segment's tags the target lacks.
    /// </summary>
    internal class IntellisenseEditing : IIntellisenseEditing
    {
        private readonly IEditorPreferences _editorPreferences;
        private readonly IIntellisensePreferenceGeneral _generalPreference;
        private readonly IIntellisensePreferenceTermbase _termbasePreference;
        private readonly IActionService _actionService;
        private readonly ISuggestionDataProvider _suggestionDataProvider;
        private readonly ISideBySideDocumentEditingView _view;
        private readonly IEditorService _editorService;
        private readonly ILogger _log;

        private ITranslatableDocument _document;
        private ISideBySideEditor _editor;
        private IFrameworkDocument _targetDocument;
        private SuggestionWindow _suggestionWindow;
        private bool _keyTyped;

        public IntellisenseEditing(IEditorPreferences editorPreferences, IIntellisensePreferenceGeneral generalPreference,
            IIntellisensePreferenceTermbase termbasePreference, IActionService actionService, ISuggestionDataProvider suggestionDataProvider,
            ISideBySideDocumentEditingView view, IEditorService editorService, ILoggerFactory loggerFactory)
        {
            _editorPreferences = editorPreferences;
            _generalPreference = generalPreference;
            _termbasePreference = termbasePreference;
            _actionService = actionService;
            _suggestionDataProvider = suggestionDataProvider;
            _view = view;
            _editorService = editorService;
            _log = loggerFactory?.CreateLogger<IntellisenseEditing>();
        }

        /// <summary>
        /// Whether the target can be typed in.
        /// </summary>
        public bool Editable => _editor?.Target != null && _targetDocument != null && !_editor.Target.IsReadOnly;

        public bool IsSuggestionWindowActive => _suggestionWindow != null && !_suggestionWindow.IsDisposed && _suggestionWindow.Visible;

        /// <summary>
        /// The suggestion window shown, if any.
        /// </summary>
        public SuggestionWindow SuggestionWindow => IsSuggestionWindowActive ? _suggestionWindow : null;

        public void Hook(ITranslatableDocument doc, ISideBySideEditor editor)
        {
            Unhook();
            _document = doc;
            _editor = editor;
            _targetDocument = editor?.Target?.Document;
            if (_editor?.Target == null)
            {
                return;
            }
            _editor.Target.Control.KeyPress += Target_KeyPress;
            if (_targetDocument != null)
            {
                _targetDocument.ContentChanged += TargetDocument_ContentChanged;
            }
            _view.ActiveSegmentChanged += View_ActiveSegmentChanged;
            if (_editorService != null)
            {
                _editorService.ActiveDocumentChanged += EditorService_ActiveDocumentChanged;
                if (ReferenceEquals(_editorService.ActiveDocument, doc))
                {
                    EditorService_ActiveDocumentChanged(doc);
                }
            }
            _suggestionDataProvider?.CalculateSuggestionData(_view);
        }

        public void Unhook()
        {
            CloseSuggestionWindow();
            if (_editor?.Target != null)
            {
                _editor.Target.Control.KeyPress -= Target_KeyPress;
            }
            if (_targetDocument != null)
            {
                _targetDocument.ContentChanged -= TargetDocument_ContentChanged;
            }
            if (_editor != null)
            {
                _view.ActiveSegmentChanged -= View_ActiveSegmentChanged;
            }
            if (_editorService != null)
            {
                _editorService.ActiveDocumentChanged -= EditorService_ActiveDocumentChanged;
            }
            _editor = null;
            _targetDocument = null;
            _document = null;
        }

        public void Dispose()
        {
            Unhook();
            _suggestionDataProvider?.Dispose();
        }

        /// <summary>
        /// Offers the active source segment's tags that the target lacks, to insert at the caret.
        /// </summary>
        public void LaunchTagFormattingWindow()
        {
            ShowSuggestionWindow(new TagFormattingDataProvider(false), '\0', SuggestionMode.Tag);
        }

        /// <summary>
        /// Offers the active source segment's tag pairs that the target lacks, to close around the target's selection.
        /// </summary>
        public void QuickInsertForClosingTags()
        {
            ShowSuggestionWindow(new TagFormattingDataProvider(true), '\0', SuggestionMode.Tag);
        }

        /// <summary>
        /// Offers the terms recognised in the active source segment (through the document's termbases), to insert at
        /// the caret.
        /// </summary>
        public void LaunchTermRecognitionWindow()
        {
            ShowSuggestionWindow(new Terminology.TermBaseAutoSuggestProvider(_editorService, Terminology.TermBaseAutoSuggestProviderMode.AllTerms, _termbasePreference), '\0', SuggestionMode.Term);
        }

        private void EditorService_ActiveDocumentChanged(Api.Editor.IDocument document)
        {
            if (!ReferenceEquals(document, _document))
            {
                return;
            }
            // The auto-text and the AutoSuggest dictionaries follow the language of the document being edited.
            StudioPluginManager.Resolve<IAutoText>()?.ActiveDocumentChanged(document);
            StudioPluginManager.Resolve<IBilingualPhraseMapping>()?.ActiveDocumentChanged(document);
        }

        private void View_ActiveSegmentChanged(object sender, EventArgs e)
        {
            CloseSuggestionWindow();
            _suggestionDataProvider?.CalculateSuggestionData(_view);
        }

        /// <summary>
        /// A key typed while the window is shown narrows its suggestions (before the editor inserts the character);
        /// a character typed otherwise may open the window once it is in the text.
        /// </summary>
        private void Target_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (IsSuggestionWindowActive)
            {
                e.Handled = _suggestionWindow.ProcessKeyPressEvent(e);
                return;
            }
            _keyTyped = !char.IsControl(e.KeyChar);
        }

        private void TargetDocument_ContentChanged(object sender, FrameworkDocumentContentChangedEventArgs e)
        {
            if (!_keyTyped)
            {
                return;
            }
            _keyTyped = false;
            var visitor = new IntellisenseOperationVisitor
            {
                IsOverwriteMode = (_editor.Target as AbstractFrameworkEditControl)?.IsOverwriteModeEnabled ?? false
            };
            if (e.Operations == null)
            {
                return;
            }
            foreach (var operation in e.Operations)
            {
                operation.AcceptVisitor(visitor);
            }
            if (visitor.IsTypeTextOperation && char.IsLetterOrDigit(visitor.LastCharacter))
            {
                ShowSuggestionWindow(_suggestionDataProvider, visitor.LastCharacter, SuggestionMode.Normal);
            }
        }

        /// <summary>
        /// Shows the suggestions of a provider at the caret, the site being the word typed before it.
        /// </summary>
        private void ShowSuggestionWindow(ISuggestionDataProvider provider, char firstChar, SuggestionMode mode)
        {
            if (!Editable || provider == null || !provider.IsEnabled || IsSuggestionWindowActive)
            {
                return;
            }
            try
            {
                var caret = _editor.Target.Selection.From;
                IAbstractContentNode node = caret.Node;
                var start = 0;
                var end = (int)caret.TextOffset;
                if (EditingContext.FindTypedText(caret, out var text, out var offset))
                {
                    node = text;
                    end = offset;
                    var typed = text.Text.Properties.Text.Substring(0, offset);
                    start = typed.Length;
                    while (start > 0 && !char.IsWhiteSpace(typed[start - 1]))
                    {
                        start--;
                    }
                }
                var site = new SuggestionSite(node, start, end);
                var imeBehavior = _editorPreferences?.ImeIntellisenseBehaviorConfiguration?.IntellisenseBehavior ?? IntellisenseBehavior.ConfirmedInput;
                _suggestionWindow = SuggestionWindow.ShowSuggestionWindow(_editor.Target.Control.FindForm(), _view, _editor, provider, site,
                    firstChar, 0, mode, false, false, imeBehavior, _generalPreference);
                if (_suggestionWindow != null)
                {
                    _suggestionWindow.FormClosed += SuggestionWindow_FormClosed;
                }
            }
            catch (Exception ex)
            {
                _log?.LogError(ex, ex.Message);
            }
        }

        private void SuggestionWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (ReferenceEquals(sender, _suggestionWindow))
            {
                _suggestionWindow = null;
            }
        }

        private void CloseSuggestionWindow()
        {
            if (IsSuggestionWindowActive)
            {
                _suggestionWindow.Close();
            }
            _suggestionWindow = null;
        }
    }
}
