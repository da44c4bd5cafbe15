/*
 * Draws a list of suggestions as fixed-height rows and tracks two indices into it: the first
 * visible row and the selected row. Every selection method (paging, arrows, text or position
 * lookups, clicks) ends in SelectIndex, which scrolls through the FirstItem setter so the selected
 * row stays in view. FirstItemChanged and SelectedItemChanged are raised only when the value
 * really changes. Painting starts at the first visible row and puts an icon column before each
 * row's text, which PaintItem draws and subclasses can override.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
    /// <summary>
    /// The suggestion window's list: a row a suggestion, its icon and its text, the selected row highlighted. It
    /// scrolls by its first visible row; a click selects a row.
    /// </summary>
    public class SuggestionListView : Control, ISuggestionListView
    {
        private const int IconMargin = 2;

        /// <summary>
        /// The list passed in is held as is and exposed through Items; a null list becomes an empty
        /// one.
        /// </summary>
        private readonly List<SuggestionData> _suggestionData;
        private int _firstItem;
        /// <summary>
        /// -1 means no row is selected, and SelectedSuggestionData then returns null.
        /// </summary>
        private int _selectedIndex = -1;

        public SuggestionListView(List<SuggestionData> suggestionData, INodeFactory nodeFactory, ITagPainter tagPainter, TagDisplayInfo tagDisplayInfo)
            : this(suggestionData)
        {
            TagDisplayInfo = tagDisplayInfo;
        }

        protected SuggestionListView(List<SuggestionData> suggestionData)
        {
            _suggestionData = suggestionData ?? new List<SuggestionData>();
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = SystemColors.Window;
        }

        public event EventHandler FirstItemChanged;

        public event EventHandler SelectedItemChanged;

        public TagDisplayInfo TagDisplayInfo { get; }

        public ImageList ImageList { get; set; }

        public int FirstItem
        {
            get => _firstItem;
            set
            {
                // Clamped to the list: 10 with 4 items gives 3. An empty list gives Min(10, -1) =
                // -1, then Max(0, -1) = 0.
                var first = Math.Max(0, Math.Min(value, _suggestionData.Count - 1));
                if (first != _firstItem)
                {
                    _firstItem = first;
                    Invalidate();
                    FirstItemChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The taller of the font and the icons, plus 2 pixels: a 13-pixel font with 16-pixel icons
        /// gives 18.
        /// </summary>
        public virtual int ItemHeight => Math.Max(Font.Height, ImageList?.ImageSize.Height ?? 0) + 2;

        public SuggestionData SelectedSuggestionData => _selectedIndex >= 0 && _selectedIndex < _suggestionData.Count ? _suggestionData[_selectedIndex] : null;

        protected IList<SuggestionData> Items => _suggestionData;

        /// <summary>
        /// At least 1, even when the control is shorter than a row, so paging always moves.
        /// </summary>
        private int VisibleItems => Math.Max(1, ClientSize.Height / ItemHeight);

        public virtual int GetItemsTotalHeight(int n)
        {
            return ItemHeight * n;
        }

        public void PageDown()
        {
            // From no selection it counts from row 0: selected 2, 5 visible, 12 items gives 7; it
            // never goes past the last row.
            SelectIndex(Math.Min(_suggestionData.Count - 1, Math.Max(0, _selectedIndex) + VisibleItems));
        }

        public void PageUp()
        {
            SelectIndex(Math.Max(0, _selectedIndex - VisibleItems));
        }

        public void SelectNextItem()
        {
            // From no selection this selects row 0; on an empty list Min gives -1, which
            // SelectIndex ignores.
            SelectIndex(Math.Min(_suggestionData.Count - 1, _selectedIndex + 1));
        }

        public void SelectPrevItem()
        {
            SelectIndex(Math.Max(0, _selectedIndex - 1));
        }

        /// <summary>
        /// Selects the row and scrolls it into view; an index out of the list selects nothing.
        /// </summary>
        public void SelectIndex(int index)
        {
            // Selecting the current row again does nothing and raises no event.
            if (index < 0 || index >= _suggestionData.Count || index == _selectedIndex)
            {
                return;
            }
            _selectedIndex = index;
            if (index < _firstItem)
            {
                FirstItem = index;
            }
            else if (index >= _firstItem + VisibleItems)
            {
                // Scrolls so the row becomes the last one visible: first 0, 5 visible, index 7
                // gives first row 3.
                FirstItem = index - VisibleItems + 1;
            }
            Invalidate();
            SelectedItemChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Selects the first suggestion whose source term starts at or after the position.
        /// </summary>
        public void SelectItemAfterStartPosition(int startPosition)
        {
            var index = _suggestionData.FindIndex(item => item.SourceStartPosition >= startPosition);
            // When no suggestion starts at or after the position, the first row is selected.
            SelectIndex(index < 0 ? 0 : index);
        }

        public bool SelectItemWithStart(string startText)
        {
            if (string.IsNullOrEmpty(startText))
            {
                return false;
            }
            // Always ignores case, whatever the preferences say, and takes the first match in list
            // order.
            var index = _suggestionData.FindIndex(item => item.Text != null && item.Text.StartsWith(startText, StringComparison.CurrentCultureIgnoreCase));
            if (index < 0)
            {
                return false;
            }
            SelectIndex(index);
            return true;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Row from the click height: y 40, height 18, first row 3 gives 3 + 2 = 5. A click
            // below the last row gives an index past the list and selects nothing.
            SelectIndex(_firstItem + e.Y / ItemHeight);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // A positive delta (wheel up) scrolls up one row. The top is capped so the last page
            // stays full: 12 items, 5 visible gives at most 7.
            FirstItem = Math.Min(Math.Max(0, _suggestionData.Count - VisibleItems), _firstItem - Math.Sign(e.Delta));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The icon width plus a margin on both sides, or just one margin when there are no
            // images.
            var iconWidth = ImageList != null && ImageList.Images.Count > 0 ? ImageList.ImageSize.Width + IconMargin * 2 : IconMargin;
            for (var index = _firstItem; index < _suggestionData.Count; index++)
            {
                var row = new Rectangle(0, (index - _firstItem) * ItemHeight, ClientSize.Width, ItemHeight);
                // Only rows starting below the client area end the loop, so a partly visible last
                // row is still drawn.
                if (row.Top > ClientSize.Height)
                {
                    break;
                }
                var selected = index == _selectedIndex;
                if (selected)
                {
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, row);
                }
                var item = _suggestionData[index];
                // An icon index outside the image list draws no icon, but the text is still drawn.
                if (ImageList != null && item.ImageIndex >= 0 && item.ImageIndex < ImageList.Images.Count)
                {
                    ImageList.Draw(e.Graphics, IconMargin, row.Top + (row.Height - ImageList.ImageSize.Height) / 2, item.ImageIndex);
                }
                var textBounds = new Rectangle(row.Left + iconWidth, row.Top, row.Width - iconWidth, row.Height);
                PaintItem(e.Graphics, item, textBounds, selected);
            }
        }

        /// <summary>
        /// Draws a suggestion's text in its row.
        /// </summary>
        protected virtual void PaintItem(Graphics graphics, SuggestionData item, Rectangle bounds, bool selected)
        {
            // NoPrefix shows an ampersand as typed, not as a mnemonic; EndEllipsis cuts text too
            // wide for the row.
            TextRenderer.DrawText(graphics, item.Text, Font, bounds, selected ? SystemColors.HighlightText : ForeColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }
    }
}
