using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Editor.TranslationEditor;

namespace Garletor.TranslationStudio.Editor.SpellChecker
{
    /// <summary>
    /// The spell check of a document: it walks the target segments from the active one round to it again
    /// (<see cref="SpellCheckToNextErrorRangeLogic"/>), selects each misspelt word in the editing view and offers the
    /// spell checker's suggestions. The word is changed (here or in every target segment) or deleted, each as one edit,
    /// or ignored once; at the end the dialog says the check is complete.
    /// </summary>
    internal class SpellCheckerDialog : Form
    {
        private readonly TranslatableDocument _document;
        private readonly SideBySideDocumentEditingView _view;
        private readonly ILoggerFactory _loggerFactory;
        private readonly SpellCheckToNextErrorRangeLogic _nextError;
        private readonly HashSet<Tuple<ISegmentContainerNode, string>> _ignored = new HashSet<Tuple<ISegmentContainerNode, string>>();
        private readonly TextBox _notInDictionary = new TextBox { Name = "_notInDictionary", ReadOnly = true, Dock = DockStyle.Top };
        private readonly TextBox _changeTo = new TextBox { Name = "_changeTo", Dock = DockStyle.Top };
        private readonly ListBox _suggestions = new ListBox { Name = "_suggestions", Dock = DockStyle.Fill };
        private readonly Label _status = new Label { Name = "_status", Dock = DockStyle.Bottom };
        private readonly FlowLayoutPanel _buttons = new FlowLayoutPanel { Dock = DockStyle.Right, FlowDirection = FlowDirection.TopDown, Width = 120 };
        private readonly Button _change = new Button { Name = "_change", Text = StringResources.SpellCheckerDialog_Change, Width = 110 };

        public SpellCheckerDialog(TranslatableDocument document, SideBySideDocumentEditingView view, ILoggerFactory loggerFactory)
        {
            _document = document;
            _view = view;
            _loggerFactory = loggerFactory;
            var start = view.ActiveTargetSegment ?? document.TargetSegments.FirstOrDefault();
            _nextError = start == null ? null : new SpellCheckToNextErrorRangeLogic(document, new SegmentIterator(start, true), loggerFactory);

            Text = StringResources.SpellCheckDocumentAction;
            Width = 480;
            Height = 300;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            AddButton(StringResources.SpellCheckerDialog_IgnoreOnce, "_ignoreOnce", (sender, e) => IgnoreOnce());
            _change.Click += (sender, e) => Change(false);
            _buttons.Controls.Add(_change);
            AddButton(StringResources.SpellCheckerDialog_ChangeAll, "_changeAll", (sender, e) => Change(true));
            AddButton(StringResources.SpellCheckerDialog_Delete, "_delete", (sender, e) => Delete());
            var close = AddButton(Garletor.Platform.Interfaces.UI.Buttons.Close.ToString(), "_close", (sender, e) => Close());
            CancelButton = close;
            AcceptButton = _change;
            _suggestions.SelectedIndexChanged += (sender, e) =>
            {
                if (_suggestions.SelectedItem is string suggestion)
                {
                    _changeTo.Text = suggestion;
                }
            };
            Controls.Add(_suggestions);
            Controls.Add(_changeTo);
            Controls.Add(_notInDictionary);
            Controls.Add(_status);
            Controls.Add(_buttons);
            FindNextError(false);
        }

        /// <summary>
        /// The misspelt word shown; null once the check is complete.
        /// </summary>
        public SpellingError CurrentError { get; private set; }

        public ISegmentContainerNode CurrentSegment { get; private set; }

        private Button AddButton(string text, string name, EventHandler click)
        {
            var button = new Button { Name = name, Text = text, Width = 110 };
            button.Click += click;
            _buttons.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// Moves to the next misspelt word not ignored (with recheck, the current segment is checked again first, as
        /// its content changed), selects it and lists its suggestions.
        /// </summary>
        private void FindNextError(bool recheck)
        {
            SpellCheckToNextErrorRangeResults next;
            do
            {
                next = _nextError?.Execute(recheck);
                recheck = false;
            }
            while (next != null && !next.FinishedCheckingDocument && _ignored.Contains(Tuple.Create(next.Segment, next.SpellingError.Word)));

            CurrentError = next == null || next.FinishedCheckingDocument ? null : next.SpellingError;
            CurrentSegment = CurrentError == null ? null : next.Segment;
            _suggestions.Items.Clear();
            foreach (var control in _buttons.Controls.OfType<Button>().Where(button => button != CancelButton))
            {
                control.Enabled = CurrentError != null;
            }
            if (CurrentError == null)
            {
                _notInDictionary.Text = _changeTo.Text = string.Empty;
                _status.Text = StringResources.SpellCheckerDialog_SpellCheckComplete;
                return;
            }
            _status.Text = string.Empty;
            _notInDictionary.Text = CurrentError.Word;
            _view.ActiveTargetRange = CurrentError.Range;
            var suggestions = _document.SpellChecker?.CheckWord(CurrentError.Word) ?? new List<string>();
            if (suggestions.Count == 0)
            {
                _suggestions.Items.Add(StringResources.SpellCheckerDialog_NoSuggestions);
                _changeTo.Text = CurrentError.Word;
                return;
            }
            _suggestions.Items.AddRange(suggestions.Cast<object>().ToArray());
            _suggestions.SelectedIndex = 0;
        }

        private void IgnoreOnce()
        {
            _ignored.Add(Tuple.Create(CurrentSegment, CurrentError.Word));
            FindNextError(false);
        }

        /// <summary>
        /// Changes the word into the change-to text (asking first when the spell checker doesn't know that either), or,
        /// with all, every occurrence the spell checker rejects in the document's target segments, as one edit.
        /// </summary>
        private void Change(bool all)
        {
            var word = CurrentError.Word;
            var changeTo = _changeTo.Text;
            if (changeTo.Length > 0 && _document.SpellChecker != null && !_document.SpellChecker.IsValidWord(changeTo)
                && MessageBox.Show(this, StringResources.SpellCheckerDialog_ChangeToWordNotInDictionaryPrompt, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            if (!all)
            {
                _document.ReplaceTargetRangeWithText(CurrentError.Range, changeTo, StringResources.SpellCheckerDialog_Change);
                FindNextError(true);
                return;
            }
            var errors = new GetSpellingErrorsLogic(_document.SpellChecker, _loggerFactory?.CreateLogger<GetSpellingErrorsLogic>());
            _document.BeginCompositeCommand(StringResources.SpellCheckerDialog_ChangeAll);
            try
            {
                foreach (var segment in _document.TargetSegments.Where(segment => !segment.Segment.Properties.IsLocked).ToList())
                {
                    // From the last error back, so that the ones before keep their places.
                    foreach (var error in (errors.Execute(segment) ?? new List<SpellingError>()).Where(error => error.Word == word).Reverse())
                    {
                        _document.ReplaceTargetRangeWithText(error.Range, changeTo, StringResources.SpellCheckerDialog_ChangeAll);
                    }
                }
            }
            finally
            {
                _document.EndCompositeCommand();
            }
            FindNextError(true);
        }

        private void Delete()
        {
            _document.ReplaceTargetRangeWithText(CurrentError.Range, string.Empty, StringResources.SpellCheckerDialog_Delete);
            FindNextError(true);
        }
    }
}
