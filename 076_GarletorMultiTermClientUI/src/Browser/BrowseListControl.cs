using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.MultiTerm.Client.TermAccess.DataContainers;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Client.UI.Interfaces;

namespace Garletor.MultiTerm.Client.UI.Browser
{
    /// <summary>
    /// The term browser's list: a window on the termbase's index in index order. It holds only the rows its
    /// BrowseCalculator puts in; at its edges it asks for more (Up, Down, NeedMoreItems), typing asks for a
    /// quick search, and choosing a row asks for the entry's window.
    /// </summary>
    public class BrowseListControl : UserControl
    {
        public delegate void ScrollRequestHandler(int count);

        public delegate void NeedMoreItemsHandler(int before, int after);

        public delegate void QuickSearchHandler(string term);

        public delegate void RightClickHandler(ITermHit hit);

        public delegate void OpenWindowRequestHandler(ITermHit term, bool newWindow);

        public delegate void CloseWindowRequestHandler();

        /// <summary>Asks for the given number of terms above the first row.</summary>
        public event ScrollRequestHandler Up;

        /// <summary>Asks for the given number of terms below the last row.</summary>
        public event ScrollRequestHandler Down;

        /// <summary>The list shows fewer rows than it has room for: from the row count it has to the count it wants.</summary>
        public event NeedMoreItemsHandler NeedMoreItems;

        public event QuickSearchHandler QuickSearch;

        public event RightClickHandler RightClick;

        public event OpenWindowRequestHandler OpenWindowRequest;

        public event CloseWindowRequestHandler CloseWindowRequest;

        /// <summary>
        /// Background of a row whose entry does not match the termbase's filter while matches are highlighted.
        /// </summary>
        private static readonly Color NoFilterMatchBackColor = Color.LightGray;

        /// <summary>
        /// Typing pause after which a delayed quick search runs.
        /// </summary>
        private const int QuickSearchDelay = 600;

        private readonly ITermBrowser _Owner;
        private readonly Timer _QuickSearchTimer = new Timer();
        private string _QuickSearchText = string.Empty;
        private bool _Filling;

        public ListBox theList;

        public BrowseListControl(ITermBrowser owner)
        {
            _Owner = owner;
            theList = new ListBox
            {
                Dock = DockStyle.Fill,
                IntegralHeight = false,
                DrawMode = DrawMode.OwnerDrawFixed,
                BorderStyle = BorderStyle.None
            };
            theList.DrawItem += theList_DrawItem;
            theList.SelectedIndexChanged += theList_SelectedIndexChanged;
            theList.KeyDown += theList_KeyDown;
            theList.KeyPress += theList_KeyPress;
            theList.MouseDown += theList_MouseDown;
            theList.MouseWheel += theList_MouseWheel;
            theList.DoubleClick += theList_DoubleClick;
            theList.Resize += theList_Resize;
            Controls.Add(theList);

            _QuickSearchTimer.Interval = QuickSearchDelay;
            _QuickSearchTimer.Tick += QuickSearchTimer_Tick;
            UpEnabled = true;
            DownEnabled = true;
        }

        public ListBox.ObjectCollection Items
        {
            get { return theList.Items; }
        }

        /// <summary>
        /// The term of the selected row, or null.
        /// </summary>
        public IFilteredHitTerm SelectedItem
        {
            get { return TermAt(theList.SelectedIndex); }
        }

        /// <summary>
        /// The number of rows the list can show at its height.
        /// </summary>
        public int MaxItems
        {
            get { return Math.Max(1, theList.ClientSize.Height / theList.ItemHeight); }
        }

        /// <summary>
        /// False once a request for terms above the first row brought none: the list shows the start of the index.
        /// A move elsewhere (a quick search, terms found the other way, a reset) opens it again.
        /// </summary>
        public bool UpEnabled { get; private set; }

        /// <summary>
        /// False once a request for terms below the last row brought none: the list shows the end of the index.
        /// </summary>
        public bool DownEnabled { get; private set; }

        /// <summary>
        /// For slow termbases: the quick search runs after a pause in typing instead of on every key.
        /// </summary>
        public bool DelayedQuicksearch { get; set; }

        public void SetFont(Font font)
        {
            if (font != null)
            {
                theList.Font = font;
                theList.ItemHeight = font.Height + 2;
            }
        }

        public void SetRightToLeft(bool rightToLeft)
        {
            RightToLeft = rightToLeft ? RightToLeft.Yes : RightToLeft.No;
        }

        /// <summary>
        /// Empties the list for a new termbase or index; paging works in both directions again.
        /// </summary>
        public void Reset()
        {
            _QuickSearchTimer.Stop();
            _QuickSearchText = string.Empty;
            theList.Items.Clear();
            UpEnabled = true;
            DownEnabled = true;
        }

        /// <summary>
        /// Selects the row and opens its entry in a new window.
        /// </summary>
        public void SetListIndexAndOpenNewWindow(int index)
        {
            _Filling = true;
            theList.SelectedIndex = index;
            _Filling = false;
            RequestWindow(index, true);
        }

        private IFilteredHitTerm TermAt(int index)
        {
            if (index < 0 || index >= theList.Items.Count)
            {
                return null;
            }

            var item = theList.Items[index] as ComplexListItem;
            return item == null ? null : item.Features["term"] as IFilteredHitTerm;
        }

        private void RequestWindow(int index, bool newWindow)
        {
            IFilteredHitTerm term = TermAt(index);
            if (term != null)
            {
                OpenWindowRequest?.Invoke(TermHit.FromFilteredHitTerm(term), newWindow);
            }
        }

        private void RequestUp(int count)
        {
            if (!UpEnabled || Up == null)
            {
                return;
            }

            int before = theList.Items.Count;
            _Filling = true;
            Up(count);
            _Filling = false;
            UpEnabled = theList.Items.Count > before;
            DownEnabled |= UpEnabled;
        }

        private void RequestDown(int count)
        {
            if (!DownEnabled || Down == null)
            {
                return;
            }

            int before = theList.Items.Count;
            _Filling = true;
            Down(count);
            _Filling = false;
            DownEnabled = theList.Items.Count > before;
            UpEnabled |= DownEnabled;
        }

        private void theList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rows the browser puts in or selects itself are no choice of the user's.
            if (!_Filling)
            {
                RequestWindow(theList.SelectedIndex, false);
            }
        }

        private void theList_DoubleClick(object sender, EventArgs e)
        {
            RequestWindow(theList.SelectedIndex, true);
        }

        private void theList_KeyDown(object sender, KeyEventArgs e)
        {
            int selected = theList.SelectedIndex;
            int last = theList.Items.Count - 1;
            switch (e.KeyCode)
            {
                case Keys.Up:
                    if (selected <= 0)
                    {
                        RequestUp(1);
                    }
                    break;
                case Keys.Down:
                    if (selected >= last)
                    {
                        RequestDown(1);
                    }
                    break;
                case Keys.PageUp:
                    if (selected <= 0)
                    {
                        RequestUp(MaxItems);
                    }
                    break;
                case Keys.PageDown:
                    if (selected >= last)
                    {
                        RequestDown(MaxItems);
                    }
                    break;
                case Keys.Escape:
                    _QuickSearchText = string.Empty;
                    CloseWindowRequest?.Invoke();
                    e.Handled = true;
                    break;
                case Keys.Back:
                    if (_QuickSearchText.Length > 0)
                    {
                        _QuickSearchText = _QuickSearchText.Substring(0, _QuickSearchText.Length - 1);
                        StartQuickSearch();
                    }
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Typed characters build up the quick search text.
        /// </summary>
        private void theList_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar))
            {
                return;
            }

            _QuickSearchText += e.KeyChar;
            e.Handled = true;
            StartQuickSearch();
        }

        private void StartQuickSearch()
        {
            _QuickSearchTimer.Stop();
            if (DelayedQuicksearch)
            {
                _QuickSearchTimer.Start();
            }
            else
            {
                RunQuickSearch();
            }
        }

        private void QuickSearchTimer_Tick(object sender, EventArgs e)
        {
            _QuickSearchTimer.Stop();
            RunQuickSearch();
        }

        private void RunQuickSearch()
        {
            if (_QuickSearchText.Length > 0)
            {
                // The list moves to another place in the index, where both edges may be open again.
                UpEnabled = true;
                DownEnabled = true;
                QuickSearch?.Invoke(_QuickSearchText);
            }
        }

        private void theList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            // The row under the pointer is the one the shortcut menu acts on.
            int index = theList.IndexFromPoint(e.Location);
            IFilteredHitTerm term = TermAt(index);
            if (term != null)
            {
                _Filling = true;
                theList.SelectedIndex = index;
                _Filling = false;
            }

            RightClick?.Invoke(term == null ? null : TermHit.FromFilteredHitTerm(term));
        }

        private void theList_MouseWheel(object sender, MouseEventArgs e)
        {
            int rows = Math.Max(1, Math.Abs(e.Delta) / 120 * SystemInformation.MouseWheelScrollLines);
            if (e.Delta > 0 && theList.TopIndex == 0)
            {
                RequestUp(rows);
            }
            else if (e.Delta < 0 && theList.TopIndex + MaxItems >= theList.Items.Count)
            {
                RequestDown(rows);
            }
        }

        private void theList_Resize(object sender, EventArgs e)
        {
            if (theList.Items.Count > 0 && theList.Items.Count < MaxItems + 2 && NeedMoreItems != null)
            {
                _Filling = true;
                NeedMoreItems(theList.Items.Count, MaxItems + 2);
                _Filling = false;
            }
        }

        private void theList_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= theList.Items.Count)
            {
                return;
            }

            IFilteredHitTerm term = TermAt(e.Index);
            bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
            bool dimmed = !selected && term != null && !term.MatchesFilter
                && _Owner.ActiveTermbase != null && _Owner.ActiveTermbase.FilterHighlight;
            Color back = selected ? SystemColors.Highlight : dimmed ? NoFilterMatchBackColor : theList.BackColor;
            Color fore = selected ? SystemColors.HighlightText : theList.ForeColor;
            using (var brush = new SolidBrush(back))
            {
                e.Graphics.FillRectangle(brush, e.Bounds);
            }

            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis;
            if (RightToLeft == RightToLeft.Yes)
            {
                flags |= TextFormatFlags.Right | TextFormatFlags.RightToLeft;
            }
            TextRenderer.DrawText(e.Graphics, theList.Items[e.Index].ToString(), theList.Font, e.Bounds, fore, flags);
            e.DrawFocusRectangle();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _QuickSearchTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
