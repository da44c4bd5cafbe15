/*
 * Shows a set of PropertyPage controls as tabs of one TabControl and lets callers treat the
 * container as a list of those pages. Each page sits docked in its own TabPage, and _propertyPages
 * keeps the same order as _tabs.TabPages, so an index names the same page in both and the selected
 * tab maps straight to a page. Data set on the container is pushed to every page, including pages
 * added later. ValidateInput, Save, Cancel, RefreshData and ResetToDefaults go through the pages
 * in list order. Changing tabs deselects the previous page, selects the new one and raises
 * SelectedPropertyPageChanged.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections;

namespace Garletor.Desktop.Common
{
    /// <summary>
    /// The untyped IList members turn their arguments into PropertyPage with an as-cast. Any other
    /// value becomes null, so adding it throws ArgumentException and looking it up finds nothing.
    /// </summary>
    public class PropertyPageContainer : UserControl, IList<PropertyPage>, IList
    {
        #region Implementation
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds one TabPage per page, at the same index as the page in _propertyPages. Any method
        /// that changes one collection must change the other in step.
        /// </summary>
        private TabControl _tabs;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
            this._tabs = new System.Windows.Forms.TabControl();
            this.SuspendLayout();
            // 
            // _tabs
            // 
            this._tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tabs.Location = new System.Drawing.Point(0, 0);
            this._tabs.Name = "_tabs";
            this._tabs.SelectedIndex = 0;
            this._tabs.Size = new System.Drawing.Size(344, 197);
            this._tabs.TabIndex = 0;
            // 
            // PropertyPageContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this._tabs);
            this.Name = "PropertyPageContainer";
            this.Size = new System.Drawing.Size(344, 197);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Raised on every tab change, after the previous page has been deselected and the new one
        /// selected.
        /// </summary>
        public event EventHandler SelectedPropertyPageChanged;
        
        #endregion

        #endregion

        // the list of PropertyPages
        private List<PropertyPage> _propertyPages;

        public PropertyPageContainer()
            : base()
        {
            // The list must exist before InitializeComponent runs.
            _propertyPages = new List<PropertyPage>();

            InitializeComponent();

            // make sure we don't look like a split panel by default
            this.ClientSize = new System.Drawing.Size(300, 200);

            // The handler is attached only after InitializeComponent, so the designer's
            // SelectedIndex assignment runs before any handler is attached.
            _tabs.SelectedIndexChanged += new EventHandler(Tabs_SelectedIndexChanged);
        }

        /// <summary>
        /// The number of PropertyPages this control holds.
        /// </summary>
        public int Count
        {
            get
            {
                // Counted from the tab pages rather than the list; both hold the same number of
                // items once Insert or a removal has finished.
                return _tabs.TabPages.Count;
            }
        }

        /// <summary>
        /// The currently selected PropertyPage.
        /// </summary>
        public PropertyPage SelectedPropertyPage
        {
            get
            {
                // Returns null when no tab is selected, which makes SelectedIndex -1, or when the
                // index falls outside the list.
                if ((_tabs.SelectedIndex >= 0) && (_tabs.SelectedIndex < _propertyPages.Count))
                {
                    return _propertyPages[_tabs.SelectedIndex];
                }
                return null;
            }
            set
            {
                // A page not held here gives -1, and the current selection is left unchanged.
                int index = _propertyPages.IndexOf(value);
                if (index != -1)
                {
                    _tabs.SelectedIndex = index;
                }
            }
        }

        /// <summary>
        /// The index of the currently selected PropertyPage.
        /// </summary>
        public int SelectedPropertyPageIndex
        {
            get
            {
                return _tabs.SelectedIndex;
            }
            set
            {
                // Passed straight to the TabControl with no range check of its own.
                _tabs.SelectedIndex = value;
            }
        }

        /// <summary>
        /// Returns and sets the alignment of the tabs
        /// </summary>
        public TabAlignment TabAlignment
        {
            get
            {
                return _tabs.Alignment;
            }
            set
            {
                _tabs.Alignment = value;
            }
        }

        #region IList<PropertyPage> Members
        PropertyPage IList<PropertyPage>.this[int index]
        {
            get
            {
                return _propertyPages[index];
            }
            set
            {
                // Pages cannot be replaced by index; they change only through Insert and the
                // Remove methods.
                throw new NotSupportedException();
            }
        }

        #endregion

        #region IList Members
        object IList.this[int index]
        {
            get
            {
                return _propertyPages[index];
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public int Add(object o)
        {
            // Any value that is not a PropertyPage becomes null, and Insert throws. After the
            // append Count is one higher, so Count - 1 is the new page's index: with two pages it
            // inserts at 2 and returns 2.
            Insert(Count, o as PropertyPage);
            return Count - 1;
        }
        #endregion

        #region ICollection<PropertyPage> Members
        public void Add(PropertyPage p)
        {
            Insert(Count, p);
        }

        //only really here to keep compatibility with old API
        public void AddPropertyPage(PropertyPage p)
        {
            Insert(Count, p);
        }

        //to keep compatibility
        public void Insert(int index, object o)
        {
            Insert(index, o as PropertyPage);
        }

        /// <summary>
        /// The list insert runs before the tab is built. An index above Count therefore throws from
        /// the list before any tab changes.
        /// </summary>
        public virtual void Insert(int index, PropertyPage p)
        {
            if (p == null)
                throw new ArgumentException();

            // add the property page to the list

            _propertyPages.Insert(index, p);

            
            // The tab caption starts as PageName, and OnPageNameChanged keeps it in step later.
            TabPage newTab = new TabPage(p.PageName);

            newTab.UseVisualStyleBackColor = true;
            
            

            // set PropertyPage to fill the tab page and add it
            p.Dock = DockStyle.Fill;

            newTab.Controls.Add(p);

            // pass on the data already set on the container
            if (_data != null)
                p.Data = _data;

            // The list already holds the new page but TabPages does not. An index equal to the old
            // count therefore means append; any smaller index inserts the tab at the same position
            // as in the list.
            if (index >= _tabs.TabPages.Count)
            {
                _tabs.TabPages.Add(newTab);
            }
            else
            {
                _tabs.TabPages.Insert(index, newTab);
            }


            // Subscribed once per insert. RemoveAt and ClearPropertyPages detach it with a new
            // delegate to the same method, and delegate equality matches the two.
            p.PageNameChanged += new EventHandler(OnPageNameChanged);

            // check if there's > 1 page, because otherwise setting this will cause
            // a SelectedIndex = 0 so the first tabpage is shown.
            if (_propertyPages.Count == 1)
            {
                // Only the first page is made current and selected here. Later pages are selected
                // through Tabs_SelectedIndexChanged when their tab is chosen.
                _currentPropertyPage = p;
                p.OnSelect();
            }
        }

        private void OnPageNameChanged(object sender, EventArgs e)
        {
            PropertyPage p = sender as PropertyPage;

            if (p != null)
            {
                int index = _propertyPages.IndexOf(p);

                // TabControl.Controls holds the TabPages in tab order, so the list index finds
                // this page's tab.
                if (index != -1)
                    _tabs.Controls[index].Text = p.PageName;
            }
        }

        #region IList Members

        public int IndexOf(object item)
        {
            // Values that are not PropertyPages become null. Insert never stores null, so they
            // give -1.
            return IndexOf(item as PropertyPage);
        }

        #endregion IList Members

        public int IndexOf(PropertyPage item)
        {
            return _propertyPages.IndexOf(item);
        }
        
        #endregion

        #region IList Members

        public bool Contains(object item)
        {
            return (IndexOf(item) >= 0);
        }

        #endregion IList Members
        #region ICollection<PropertyPage> Members

        public bool Contains(PropertyPage item)
        {
            return IndexOf(item) >= 0;
        }
        #endregion ICollection<PropertyPage> Members

        public void Remove(object o)
        {
            Remove(o as PropertyPage);
        }

        public bool Remove(PropertyPage p)
        {
            // Returns false for a page not held; otherwise the page and its tab are removed
            // together.
            int i = _propertyPages.IndexOf(p);

            if (i < 0)
                return false;

            RemoveAt(_propertyPages.IndexOf(p));

            return true;
        }

        //only really here to keep compatibility with old API
        public void RemovePropertyPage(PropertyPage p)
        {
            // Unlike Remove, this checks no index. A page not held passes -1 to RemoveAt, and the
            // list indexer throws ArgumentOutOfRangeException.
            RemoveAt(_propertyPages.IndexOf(p));
        }
        #region IList Members

        public void RemoveAt(int index)
        {
            PropertyPage p = _propertyPages[index];

            if (p != null)
            {
                // Detaches the name handler, then removes the page and its tab at the same index
                // so both collections stay aligned. The page is not disposed here.
                p.PageNameChanged -= new EventHandler(OnPageNameChanged);

                _propertyPages.RemoveAt(index);

                _tabs.TabPages.RemoveAt(index);
            }
        }
        #endregion IList Members

        public void Clear()
        {
            ClearPropertyPages();
        }

        //only really here to keep compatibility with old API
        public void ClearPropertyPages()
        {
            // Handlers are detached before the list is cleared, because after that the pages can
            // no longer be reached from here.
            foreach (PropertyPage p in _propertyPages)
            {
                p.PageNameChanged -= new EventHandler(OnPageNameChanged);
            }

            _propertyPages.Clear();
            _tabs.TabPages.Clear();
        }

        #region ICollection Members

        public void CopyTo(Array array, int arrayindex)
        {
            // Copying into an untyped array is not supported. The typed CopyTo below copies from
            // the list.
            throw new NotSupportedException();
        }

        #endregion ICollection Members

        #region ICollection Members

        public void CopyTo(PropertyPage[] array, int arrayindex)
        {
            _propertyPages.CopyTo(array, arrayindex);
        }

        #endregion ICollection Members

        /// <summary>
        /// Refresh the data
        /// </summary>
        public void RefreshData()
        {
            foreach (PropertyPage p in _propertyPages)
            {
                p.RefreshData();
            }
        }

        /// <summary>
        /// Reset the data to their defaults
        /// </summary>
        public void ResetToDefaults()
        {
            foreach (PropertyPage p in _propertyPages)
            {
                p.ResetToDefaults();
            }
        }

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            // Enumerates the list itself, so adding or removing pages inside a foreach over the
            // container throws InvalidOperationException.
            return _propertyPages.GetEnumerator();
        }

        IEnumerator<PropertyPage> IEnumerable<PropertyPage>.GetEnumerator()
        {
            return _propertyPages.GetEnumerator();
        }
        #endregion IEnumerable Members

        #region IList Members

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        #endregion IList Members

        #region IList Members

        public bool IsFixedSize
        {
            get
            {
                return false;
            }
        }

        #endregion IList Members

        #region ICollection Members

        public object SyncRoot
        {
            get
            {
                // Shares the list's sync object. IsSynchronized is false, so callers must take the
                // lock themselves.
                return ((ICollection)_propertyPages).SyncRoot;
            }
        }

        public bool IsSynchronized
        {
            get
            {
                return false;
            }
        }
        #endregion ICollection Members

        #region Data
        private object _data;

        /// <summary>
        /// The data class to display on the pages.
        /// </summary>
        public object Data
        {
            get { return _data; }
            set
            {
                _data = value; //store it locally so we can add new pages with the data too
                // Every held page receives the new value, including null. Insert passes the stored
                // value to pages added later, but only when it is not null.
                foreach (PropertyPage p in _propertyPages)
                {
                    p.Data = Data;
                }
            }
        }

        /// <summary>
        /// Validate the fync(ess) you just typed (or not typed) in.
        /// </summary>
        /// <returns>A value indicating whether the input was valid.</returns>
        public bool ValidateInput()
        {
            // Stops at the first page whose OnValidateInput returns false, so later pages are not
            // checked; with no pages the result is true.
            foreach (PropertyPage p in _propertyPages)
            {
                if (!p.OnValidateInput())
                {
                    return false;
                }
            }
            return true;
        }

        public void Save()
        {
            // Each page is saved in list order; nothing here runs ValidateInput first.
            foreach (PropertyPage p in _propertyPages)
            {
                p.OnSave();
            }
        }

        public void Cancel()
        {
            foreach (PropertyPage p in _propertyPages)
            {
                p.OnCancel();
            }
        }

        #endregion

        #region SelectedPropertyPageChanged

        protected virtual void OnSelectedPropertyPageChanged()
        {
            // The event is null when nobody has subscribed.
            if (SelectedPropertyPageChanged != null)
            {
                SelectedPropertyPageChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        /// <summary>
        /// The page that last received OnSelect, kept so it can be sent OnDeSelect when the tab
        /// changes; null when no page is current.
        /// </summary>
        private PropertyPage _currentPropertyPage;

        private void Tabs_SelectedIndexChanged(object sender, EventArgs e)
        {
            int currentPage = _tabs.SelectedIndex;

            if (_currentPropertyPage != null)
            {
                _currentPropertyPage.OnDeSelect();
            }

            // SelectedIndex is -1 when no tab is selected. No page is then current, but the change
            // event is still raised.
            if (currentPage != -1 && _propertyPages.Count > 0)
            {
                PropertyPage p = _propertyPages[currentPage];

                _currentPropertyPage = p;
                p.OnSelect();
            }
            else
            {
                _currentPropertyPage = null;
            }

            OnSelectedPropertyPageChanged();
        }
    }
}
