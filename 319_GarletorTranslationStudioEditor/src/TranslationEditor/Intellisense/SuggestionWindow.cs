/*
 * Shows an intellisense popup that lists tag, term or plain-text suggestions for the side-by-side
 * editor and inserts the chosen one. The static ShowSuggestionWindow asks the provider for data
 * through an EditingContext, then builds the window; the constructor sorts the data with a
 * comparer for the mode, builds the list view, sizes the window and places it.
 * ShowSuggestionWindow then preselects an item. While the popup is open, ProcessKeyPressEvent
 * narrows the selection by the typed prefix or closes the popup, and ProcessEditControlKey handles
 * navigation, cancel and accept keys. AcceptSelection turns the chosen item into a document
 * fragment, replaces the editor selection with it and moves the caret. The list view and the
 * scrollbar keep the first visible row in step, and _inScrollUpdate guards that exchange.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.Terminology;

#endregion

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
    /// <summary>
    /// The constructor is private, so instances come only from the static ShowSuggestionWindow.
    /// </summary>
    public class SuggestionWindow : AbstractSuggestionWindow
    {
        /// <summary>
        /// Holds the suggestions in the order the constructor sorted them. The list view gets the
        /// same list, so index-based selection such as the End key matches this order.
        /// </summary>
        private readonly List<SuggestionData> _suggestionData;
        /// <summary>
        /// Holds a SuggestionListView for Tag and Normal modes or a TermSuggestionListView for Term
        /// mode. Dispose sets it to null.
        /// </summary>
        private ISuggestionListView _suggestionListView;
        /// <summary>
        /// Holds a tooltip for long suggestion text. Each change to a non-null selection disposes
        /// the old tooltip and may create a new one.
        /// </summary>
        private ToolTip _suggestionToolTip;
        private readonly SuggestionMode _mode;
        /// <summary>
        /// Static re-entrancy guard shared by all instances. While one ShowSuggestionWindow call is
        /// running, a nested call returns null.
        /// </summary>
        private static bool LoadingSuggestions;
        /// <summary>
        /// Joins the window's controls only when there are more suggestions than visible rows.
        /// </summary>
        private readonly VScrollBar _vScrollBar = new VScrollBar();
        /// <summary>
        /// Stops a feedback loop: setting the scrollbar value would raise ValueChanged, and setting
        /// the list's first item would raise FirstItemChanged, each calling back into the other
        /// handler.
        /// </summary>
        private bool _inScrollUpdate;

        #region KeyEvent Handling

        /// <summary>
        /// Holds the same keys that ProcessEditControlKey handles explicitly. Callers read them
        /// through GetSuggestionWindowKeys.
        /// </summary>
        private readonly Keys[] _suggestionWindowKeys = new[]
                                                                  {
                                                                      Keys.Home, Keys.End,
                                                                      Keys.Next, Keys.Prior,
                                                                      Keys.Down, Keys.Up,
                                                                      Keys.Left, Keys.Right,
                                                                      Keys.Escape, Keys.Tab,
                                                                      Keys.Return
                                                                  };
        #endregion

        #region Events

        /// <summary>
        /// Raised by AcceptSelection after a text-only suggestion has been inserted into the
        /// editor.
        /// </summary>
        public event OnSuggestionAccept SuggestionAccepted;

        public delegate void OnSelectionChanged(SuggestionData selectedSuggestionData);

        /// <summary>
        /// Raised each time the list selects a non-null item, including once from the constructor.
        /// </summary>
        public event OnSelectionChanged SuggestionChanged;

        #endregion

        public delegate void OnSuggestionAccept(SuggestionData selectedSuggestionData);

        /// <summary>
        /// Returns the shown window, or null when another call is already loading or the provider
        /// returns no data. A firstChar of 0 means nothing was typed, so no item is preselected.
        /// sourceStartPosition is used only in Term mode.
        /// </summary>
        public static SuggestionWindow ShowSuggestionWindow(Form parent, ISideBySideDocumentEditingView view, ISideBySideEditor editor, ISuggestionDataProvider suggestionDataProvider, SuggestionSite site, char firstChar, int sourceStartPosition, SuggestionMode mode, bool requireCaseResolving, bool incrementTextOffset, int imeBehavior, IIntellisensePreferenceGeneral generalPreference)
        {
            try
            {
                if (LoadingSuggestions)
                    return null;
                // The finally block clears this flag on every exit path, including the early null
                // returns and exceptions.
                LoadingSuggestions = true;

                var editingContext = new EditingContext(view, editor, firstChar, requireCaseResolving, incrementTextOffset, generalPreference);

                var suggestionData = suggestionDataProvider.GetSuggestionData(editingContext);

                if (suggestionData == null || suggestionData.Count == 0)
                    return null;
                // In Tag mode, moves the suggestion site start to the first start position the
                // editing context found, so prefix matching begins there.
                if (mode == SuggestionMode.Tag)
                    if (editingContext.StartPositions != null && editingContext.StartPositions.Length != 0)
                        if (editingContext.StartPositions != null && editingContext.StartPositions.Length != 0)
                            site.Start = editingContext.StartPositions.FirstOrDefault();
                editor.Target.Refresh();
                editor.Target.Control.Focus();
                var suggestionWindow = new SuggestionWindow(suggestionDataProvider, suggestionData, parent, editor, site, false, mode, imeBehavior);
                suggestionWindow.ShowSuggestionWindow();

                if (firstChar == 0)
                {
                    return suggestionWindow;
                }

                // Preselects an item. Tag mode with typed fragments picks the first item starting
                // with the first fragment, Term mode picks the first item after the source
                // position, and every other case selects index 0.
                if (mode == SuggestionMode.Tag && editingContext.TextFragments != null && editingContext.TextFragments.Length != 0)
                {
                    suggestionWindow._suggestionListView.SelectItemWithStart(editingContext.TextFragments.FirstOrDefault());
                }
                else
                {
                    if (mode == SuggestionMode.Term)
                    {
                        suggestionWindow._suggestionListView.SelectItemAfterStartPosition(sourceStartPosition);
                    }
                    else
                    {
                        suggestionWindow._suggestionListView.SelectIndex(0);
                    }
                }

                return suggestionWindow;
            }

            finally
            {
                LoadingSuggestions = false;
            }
        }



        #region Comparers
        /// <summary>
        /// Orders tag suggestions by Priority, then by where their source markup sits in the
        /// document. It returns 0 when either item has neither a matching range nor a tag-pair or
        /// placeholder as its first source node. When the first position is not before the second,
        /// it returns 1.
        /// </summary>
        internal static int TagItemSuggestionComparer(SuggestionData item1, SuggestionData item2)
        {
            var compare = item1.Priority.CompareTo(item2.Priority);
            if (compare != 0)
            {
                return compare;
            }

            // Resolves the position from the matching source range if there is one. Otherwise it
            // uses the start node of a tag-pair container, or else the placeholder node itself.
            Position pos1;
            if (item1.MatchingSourceRange != null)
            {
                pos1 = item1.MatchingSourceRange.First;
            }
            else
            {
                if (item1.SourceMarkupNodes.Count <= 0)
                {
                    return 0;
                }

                var first = item1.SourceMarkupNodes.FirstOrDefault();
                var container = first as ITagPairContainerNode;
                if (container != null)
                {
                    pos1 = new Position(container.StartNode);
                }
                else
                {
                    var node = first as IPlaceholderTagNode;
                    if (node != null)
                    {
                        pos1 = new Position(node);
                    }
                    else
                    {
                        return 0;
                    }
                }
            }

            Position pos2;
            if (item2.MatchingSourceRange != null)
            {
                pos2 = item2.MatchingSourceRange.First;
            }
            else
            {
                if (item2.SourceMarkupNodes.Count <= 0)
                {
                    return 0;
                }

                var first = item2.SourceMarkupNodes.FirstOrDefault();
                var container = first as ITagPairContainerNode;
                if (container != null)
                {
                    pos2 = new Position(container.StartNode);
                }
                else
                {
                    var node = first as IPlaceholderTagNode;
                    if (node != null)
                    {
                        pos2 = new Position(node);
                    }
                    else
                    {
                        return 0;
                    }
                }
            }

            return (pos1.IsBefore(pos2) ? -1 : 1);
        }

        /// <summary>
        /// Orders term suggestions by Priority, then puts text-only items before the rest.
        /// Text-only items are ordered longest first, and items of equal length in reverse ordinal
        /// order. For example, "abc" against "ab" gives a length compare of 1, negated to -1, so
        /// "abc" comes first.
        /// </summary>
        private static int TermItemSuggestionComparer(SuggestionData item1, SuggestionData item2)
        {
            var compare = item1.Priority.CompareTo(item2.Priority);
            if (compare != 0)
            {
                return compare;
            }

            if (item1.IsTextOnly)
            {

                if (!item2.IsTextOnly)
                {
                    return -1;
                }

                var text1 = item1.Text;
                var text2 = item2.Text;

                if (text1 == null)
                    text1 = string.Empty;

                if (text2 == null)
                    text2 = string.Empty;

                compare = text1.Length.CompareTo(text2.Length);
                if (compare == 0)
                {
                    // When lengths are equal, the negated ordinal compare puts "b" before "a".
                    return -string.Compare(text1, text2, StringComparison.Ordinal);
                }

                return -compare;
            }

            // Here item1 is not text-only. It sorts after a text-only item2 and ties with another
            // non-text item.
            return (item2.IsTextOnly) ? 1 : 0;
        }

        /// <summary>
        /// Has the same Priority and text-only rules as the term comparer, but text-only items are
        /// ordered by the user's SortOrder preference.
        /// </summary>
        private static int NormalItemSuggestionComparer(SuggestionData item1, SuggestionData item2)
        {
            var compare = item1.Priority.CompareTo(item2.Priority);
            if (compare != 0)
            {
                return compare;
            }

            if (item1.IsTextOnly)
            {
                if (!item2.IsTextOnly)
                {
                    return -1;
                }

                var text1 = item1.Text;
                var text2 = item2.Text;

                if(text1 == null)
                    text1 = string.Empty;


                if (text2 == null)
                    text2 = string.Empty;

                // The preference is resolved on every comparison, so each sort uses the current
                // setting.
                var preferences = Desktop.Platform.PluginManagement.StudioPluginManager.Resolve<IIntellisensePreferenceGeneral>();
                var mode = preferences.SortOrder;

                return CompareItemsByMode(text1, text2, mode);
            }

            return (item2.IsTextOnly) ? 1 : 0;
        }

        /// <summary>
        /// Alphabetical sorting is plain ordinal order. Any other mode sorts by length, ascending
        /// unless the mode is LengthDescending; equal lengths fall back to ascending ordinal in
        /// both cases. Example: "ab" against "abc" under LengthDescending gives -1, negated to 1,
        /// so "abc" comes first.
        /// </summary>
        private static int CompareItemsByMode(string text1, string text2, SuggestionSortOrder sortMode)
        {
            if (sortMode == SuggestionSortOrder.Alphabetical)
            {
                return string.Compare(text1, text2, StringComparison.Ordinal);
            }

            var compare = text1.Length.CompareTo(text2.Length);
            if (compare == 0)
            {
                compare = string.Compare(text1, text2, StringComparison.Ordinal);
            }
            else if (sortMode == SuggestionSortOrder.LengthDescending)
            {
                compare = -compare;
            }

            return compare;
        }

        #endregion


        #region constructor

        /// <summary>
        /// Sorts the data, builds and sizes the list view, adds a scrollbar when needed and places
        /// the window. isInternal false makes it hand focus back to the editor at the end.
        /// </summary>
        private SuggestionWindow(ISuggestionDataProvider suggestionDataProvider, List<SuggestionData> suggestionData, Form parentForm, ISideBySideEditor editor, SuggestionSite site, bool isInternal, SuggestionMode mode, int imeBehavior)
            : base(parentForm, editor, site)
        {

            editor.Target.Control.Focus();

            // The editor may not be a Control, hence the null-conditional Focus calls when the IME
            // behavior is Insert.
            var control = editor as Control;
            if (imeBehavior == (int)IMECompatibilityBehavior.Insert)
            {
                control?.Focus();
            }

            SuggestionDataProvider = suggestionDataProvider;
            _mode = mode;

            // Sorts the caller's list in place. A mode not listed here keeps the provider's order.
            switch (_mode)
            {
                case SuggestionMode.Tag:
                    suggestionData.Sort(TagItemSuggestionComparer);
                    break;

                case SuggestionMode.Term:
                    suggestionData.Sort(TermItemSuggestionComparer);
                    break;

                case SuggestionMode.Normal:
                    suggestionData.Sort(NormalItemSuggestionComparer);
                    break;
            }

            _suggestionData = suggestionData;
            // Stores the working area of the screen that contains the current location.
            _workingArea = Screen.GetWorkingArea(Location);

            int maxDisplayedItems;

            // Creates a fresh document fragment only to get its node factory, which the list view
            // uses to build tag display nodes.
            var nodeFactory = editor.Target.Document.CreateDocumentFragment().NodeFactory;

            // Tag and Normal modes show up to 10 rows and draw tags with the editor's tag painter
            // and display settings. Term mode shows 5 rows, with source text in grey italics.
            if (mode != SuggestionMode.Term)
            {
                maxDisplayedItems = 10;

                _suggestionListView = new SuggestionListView(_suggestionData, 
                        nodeFactory,
                        editor.Target.TagPainter, 
                        new TagDisplayInfo
                        {
                            TagDisplayMode = _editor.TagDisplayMode,
                            HideHideableTags = _editor.HideHideableTags
                        }
                    );
            }
            else
            {
                maxDisplayedItems = 5;
                var termSuggestionListView = new TermSuggestionListView(_suggestionData)
                {
                    SourceForeColor = SystemColors.GrayText,
                    SourceBackColor = SystemColors.Window
                };
                termSuggestionListView.SourceFont =
                    new Font(
                        termSuggestionListView.Font.FontFamily,
                        termSuggestionListView.Font.Size,
                        FontStyle.Italic);
                _suggestionListView = termSuggestionListView;
            }


            _suggestionListView.ImageList = IntellisenseIcons.ImageList;

            var suggestionControl = _suggestionListView as Control;
            suggestionControl.Dock = DockStyle.Fill;

            var oldFont = suggestionControl.Font;
            // Scales the list font by the vertical DPI factor so the text keeps its size on
            // high-DPI screens.
            suggestionControl.Font = new Font(oldFont.FontFamily, oldFont.Size * Garletor.Platform.UI.DpiAwareUtil.GetDpiScalingFactor().Height);

            suggestionControl.DoubleClick += SuggestionListView_DoubleClick;
            suggestionControl.Click += SuggestionListView_Click;
            _suggestionListView.SelectedItemChanged += SuggestionListView_SelectedItemChanged;
            Controls.Add(suggestionControl);

            // Uses a base width of 300 pixels, adjusted for the current DPI.
            var width = Garletor.Platform.UI.DpiAwareUtil.AdjustWidthForCurrentDpi(300);
            // With 25 items in Normal mode, the range is 0 to 24 with LargeChange 10. A WinForms
            // scrollbar then stops at value 15, which shows the last 10 items. The window height
            // is fixed at 10 rows.
            if (_suggestionData.Count > maxDisplayedItems)
            {
                _vScrollBar.Dock = DockStyle.Right;

                _vScrollBar.Minimum = 0;
                _vScrollBar.Maximum = _suggestionData.Count - 1;
                _vScrollBar.SmallChange = 1;
                _vScrollBar.LargeChange = maxDisplayedItems;

                _suggestionListView.FirstItemChanged += SuggestionListView_FirstItemChanged;
                Controls.Add(_vScrollBar);

                _drawingSize = new Size(width, _suggestionListView.ItemHeight * maxDisplayedItems);
            }
            else
            {
                // When everything fits, the height covers exactly all items and no scrollbar is
                // added.
                _drawingSize = new Size(width, _suggestionListView.GetItemsTotalHeight(_suggestionData.Count));
            }

            // Runs once the drawing size and working area are set.
            SetLocation();

            if (!isInternal)
            {
                editor.Target.Control.Focus();
                if (imeBehavior == (int) IMECompatibilityBehavior.Insert)
                {
                    control?.Focus();
                }
            }

            // Calls the handler once so the initial selection gets its tooltip and
            // SuggestionChanged event. ValueChanged is hooked last so the setup above does not
            // trigger scroll syncing.
            SuggestionListView_SelectedItemChanged(this, EventArgs.Empty);
            _vScrollBar.ValueChanged += VScrollBarValueChanged;
        }

        #endregion

        #region ISuggestionDataProvider

        public ISuggestionDataProvider SuggestionDataProvider { get; }

        #endregion

        /// <summary>
        /// Returns null when the list has no selection.
        /// </summary>
        public SuggestionData SelectedSuggestion => _suggestionListView.SelectedSuggestionData;

        /// <summary>
        /// Copies the list's first visible row to the scrollbar, clamped to Maximum.
        /// </summary>
        private void SuggestionListView_FirstItemChanged(object sender, EventArgs e)
        {
            if (_inScrollUpdate)
                return;
            _inScrollUpdate = true;
            _vScrollBar.Value = Math.Min(_vScrollBar.Maximum, _suggestionListView.FirstItem);
            _inScrollUpdate = false;
        }

        /// <summary>
        /// Scrolls the list to the scrollbar value and redraws it. It then returns focus to the
        /// editor so typing keeps going there.
        /// </summary>
        private void VScrollBarValueChanged(object sender, EventArgs e)
        {
            if (_inScrollUpdate)
                return;
            _inScrollUpdate = true;
            _suggestionListView.FirstItem = _vScrollBar.Value;
            ((Control)(object)_suggestionListView).Refresh();
            _editor.Target.Control.Focus();
            _inScrollUpdate = false;
        }

        /// <summary>
        /// A null selection does nothing, so an existing tooltip stays. Tooltip text of 44 or more
        /// characters shows for 2500 ms, 5 pixels below the list; shorter text shows no tooltip.
        /// </summary>
        private void SuggestionListView_SelectedItemChanged(object sender, EventArgs e)
        {
            if (_suggestionListView.SelectedSuggestionData != null)
            {
                if (_suggestionToolTip != null)
                {
                    _suggestionToolTip.Dispose();
                    _suggestionToolTip = null;
                }

                if (_suggestionListView.SelectedSuggestionData.ToolTipText.Length >= 44)
                {
                    _suggestionToolTip = new ToolTip();
                    _suggestionToolTip.Show(
                        _suggestionListView.SelectedSuggestionData.ToolTipText,
                        this,
                        ((Control)(object)_suggestionListView).Location.X,
                        ((Control)(object)_suggestionListView).Location.Y + ((Control)(object)_suggestionListView).Height + 5,
                        2500);
                }

                SuggestionChanged?.Invoke(_suggestionListView.SelectedSuggestionData);
            }
        }

        /// <summary>
        /// Always returns false, whether the character was a Backspace or a normal key.
        /// </summary>
        public override bool ProcessKeyPressEvent(KeyPressEventArgs e)
        {
            var ch = e.KeyChar;

            if (IsBackKey(ch))
            {
                ProcessBackKeyPress();
                return false;
            }

            ProcessNormalKeyPress(ch);
            return false;
        }

        private static bool IsBackKey(char key)
        {
            return key == (char)Keys.Back;
        }

        /// <summary>
        /// Drops the last typed character and reselects by the remaining prefix. For example, Start
        /// 3 and End 6 become End 5, and the prefix is Substring(3, 2). The window closes when the
        /// site becomes empty, the node is not text, the text is empty or Start lies beyond it.
        /// </summary>
        private void ProcessBackKeyPress()
        {
            if (_suggestionSite.End > _suggestionSite.Start)
            {
                _suggestionSite.End--;

                var text = _suggestionSite.Node as ITextNode;
                if (text != null)
                {
                    var textValue = text.Text.Properties.Text;
                    if (!string.IsNullOrEmpty(textValue))
                    {
                        if (_suggestionSite.Start < textValue.Length)
                        {
                            _suggestionListView.SelectItemWithStart(
                                textValue.Substring(_suggestionSite.Start, _suggestionSite.End - _suggestionSite.Start));
                            return;
                        }
                    }
                }
            }

            Close();
        }

        /// <summary>
        /// Builds the prefix from the selection start, the site and the typed character, and closes
        /// the window when no item starts with it. If the site node is not a text node, nothing
        /// changes and the window stays open.
        /// </summary>
        private void ProcessNormalKeyPress(char ch)
        {
            var text = _suggestionSite.Node as ITextNode;
            if (text != null)
            {
                var textValue = text.Text.Properties.Text;
                var helper = new ContextStringHelper(_editor.Target.Selection.From, _suggestionSite);
                var contextString = helper.DetermineContextString(ch, textValue);

                if (!_suggestionListView.SelectItemWithStart(contextString))
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// Returns true when this window consumed the key, and false while hidden so the editor
        /// handles it.
        /// </summary>
        protected override bool ProcessEditControlKey(KeyEventArgs e)
        {
            if (!Visible)
            {
                return false;
            }

            switch (e.KeyCode)
            {
                case Keys.Home:
                    _suggestionListView.SelectIndex(0);
                    return true;

                case Keys.End:
                    _suggestionListView.SelectIndex(_suggestionData.Count - 1);
                    return true;

                case Keys.Next:
                    _suggestionListView.PageDown();
                    return true;

                case Keys.Prior:
                    _suggestionListView.PageUp();
                    return true;

                case Keys.Down:
                    _suggestionListView.SelectNextItem();
                    return true;

                case Keys.Up:
                    _suggestionListView.SelectPrevItem();
                    return true;

                // Left and Right close the window without inserting anything.
                case Keys.Left:
                case Keys.Right:
                    Close();
                    return true;

                case Keys.Escape:
                    Close();
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    return true;

                // Handled and SuppressKeyPress stop the editor from also inserting a tab or line
                // break after the accepted suggestion.
                case Keys.Tab:
                case Keys.Return:
                    AcceptSelection();
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    Close();
                    return true;

                // Any other key closes the window in Tag mode. In every mode the base class still
                // processes the key.
                default:
                    if (_mode == SuggestionMode.Tag)
                    {
                        Close();
                    }

                    return base.ProcessEditControlKey(e);
            }
        }

        public IEnumerable<Keys> GetSuggestionWindowKeys()
        {
            return _suggestionWindowKeys;
        }

        private void SuggestionListView_DoubleClick(object sender, EventArgs e)
        {
            AcceptSelection();
            Close();
        }

        /// <summary>
        /// Returns focus to the editor after a click, so typed characters keep reaching the editor.
        /// </summary>
        private void SuggestionListView_Click(object sender, EventArgs e)
        {
            _editor.Target.Control.Focus();
        }

        /// <summary>
        /// Sets _IsInserting while inserting. Only a non-null, text-only selection is inserted and
        /// raises SuggestionAccepted; otherwise nothing changes.
        /// </summary>
        private void AcceptSelection()
        {
            _IsInserting = true;

            var selectedSuggestionData = _suggestionListView.SelectedSuggestionData;
            if (selectedSuggestionData != null)
            {
                if (selectedSuggestionData.IsTextOnly)
                {
                    // Trims the selection end before the suggestion is converted into a fragment.
                    _editor.Target.TrimSelectionEnd();

                    var text2DocumentFragment = new SuggestionData2DocumentFragment(_editor, selectedSuggestionData);
                    // The fragment is disposed once the insertion and caret moves are done.
                    using (var documentFragment = text2DocumentFragment.DocumentFragment)
                    {
                        var selection = _editor.Target.Selection;
                        // Captured before any move or replacement, because the caret placement
                        // below depends on the selection as it was.
                        var selectionEmpty = (selection == null) || selection.IsEmpty;
                        if (_mode == SuggestionMode.Tag)
                        {
                            // Builds a position at the site start inside the site node.
                            var position = new Position(_suggestionSite.Node)
                            {
                                TextOffset = _suggestionSite.Start
                            };
                            // Move to the intellisense position, falling back to the active range when it is no longer valid
                            if (selection != null)
                            {
                                selection.MoveTo(position, true);
                                if (!position.IsValid)
                                {
                                    var range = _editor.Target.Document.ActiveRange;
                                    selection.MoveTo(range);
                                }
                            }
                        }

                        // Replaces the current selection with the suggestion fragment.
                        _editor.Target.ReplaceSelection(documentFragment);

                        if (selection != null)
                        {
                            // If the inserted content directly follows a tag pair whose end node
                            // is a ghost, moves the caret to that end node.
                            if ((selection.From.Node.PreviousSibling as ITagPairContainerNode) is { EndNode: {IsGhost: true } } tagPairContainer)
                            {
                                var position = new Position(tagPairContainer.EndNode);
                                selection.MoveTo(position, false);
                            }
                            else
                            {
                                // In Tag mode, moves to the document's active range if the
                                // original selection was not empty and the range is still valid.
                                if (_mode == SuggestionMode.Tag && !selectionEmpty)
                                {
                                    var editorRange = _editor.Target.Document.ActiveRange;
                                    if (editorRange.IsValid)
                                    {
                                        selection.MoveTo(editorRange);
                                    }
                                }
                                else if (_mode == SuggestionMode.Term)
                                {
                                    // If term inserted, termbase editor plugin will hold selection range
                                    var editorRange = _editor.Target.Document.ActiveRange;
                                    // Lets the termbase provider work out the range after a term
                                    // insert. A null result leaves the selection where the
                                    // replacement put it.
                                    var pos = EditorTermbaseProvider.GetSelectionRangeAfterInsertTerm(editorRange, selectionEmpty);
                                    if (pos != null)
                                    {
                                        selection.MoveTo(pos);
                                    }
                                }
                            }
                        }

                        if (SuggestionAccepted != null)
                        {
                            SuggestionAccepted(selectedSuggestionData);
                        }
                    }
                }
            }

            _IsInserting = false;
        }

        /// <summary>
        /// Disposes the list view and tooltip and sets them to null before the base class disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_suggestionListView != null)
                {
                    _suggestionListView.Dispose();
                    _suggestionListView = null;
                }
                if (_suggestionToolTip != null)
                {
                    _suggestionToolTip.Dispose();
                    _suggestionToolTip = null;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Answers WM_MOUSEACTIVATE with MA_NOACTIVATE, so clicking the popup does not activate it
        /// and keyboard focus stays in the editor. All other messages go to the base handler.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const int wmMouseactivate = 0x0021;
            const int maNoactivate = 0x0003;

            if (m.Msg == wmMouseactivate)
            {
                m.Result = (IntPtr)maNoactivate;
            }
            else
            {
                base.WndProc(ref m);
            }
        }
    }
}
