/*
 * A user control that wraps a headerless, single-column details ListView of termbase names, each
 * row with an optional icon from a shared image list. Clear empties the rows and reloads the two
 * icons under the keys "Termbase" and "TermbaseRemote", so it must run before rows are given those
 * image keys. The three AddRow overloads all lead to the array version, and a resize handler keeps
 * the list and its column filling the control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using Garletor.MultiTerm.Core.Common;
using Garletor.MultiTerm.Core.Settings;
using Garletor.MultiTerm.Core.Resources;

namespace Garletor.MultiTerm.Client.Terminology.UI
{
    public partial class TermbaseList : UserControl
    {
        #region ctor

        public TermbaseList()
        {
            InitializeComponent();

            _Icons.ImageSize = new System.Drawing.Size(16, 16);

            lstTermbases.HeaderStyle = ColumnHeaderStyle.None;
            lstTermbases.View = System.Windows.Forms.View.Details;
            // A width of -1 sizes the column to its longest item until the first resize sets a
            // fixed width.
            lstTermbases.Columns.Add("name", "Name").Width = -1;
            lstTermbases.ShowItemToolTips = true;
            lstTermbases.LargeImageList = _Icons;
            lstTermbases.SmallImageList = _Icons;
        }

        #endregion

        #region properties

        public ListView List
        {
            get
            {
                return lstTermbases;
            }
        }

        public System.Windows.Forms.ListView.ListViewItemCollection Items
        {
            get
            {
                return lstTermbases.Items;
            }
        }

        #endregion

        #region event handlers

        private void TermbaseListControl_Resize(object sender, EventArgs e)
        {
            lstTermbases.Width = this.Width;
            lstTermbases.Height = this.Height;

            if (lstTermbases.Columns.Count > 0)
            {
                // The column is kept 5 pixels narrower than the control.
                lstTermbases.Columns[0].Width = this.Width - (5);
            }
        }

        #endregion

        #region methods

        public void Clear()
        {
            lstTermbases.Items.Clear();
            // Emptying the icons also drops any icons added from outside through the public _Icons
            // field.
            _Icons.Images.Clear();
            _Icons.Images.Add("Termbase", ResourceLibrary.GetIcon("Termbase_Icon"));
            _Icons.Images.Add("TermbaseRemote", ResourceLibrary.GetIcon("TermbaseRemote_Icon"));
        }

        public ListViewItem AddRow(String item)
        {
            // A null image key leaves the row without an icon.
            return AddRow(item, null);
        }

        public ListViewItem AddRow(String item, String imageKey)
        {
            return AddRow(new[] { item }, imageKey);
        }

        /// <summary>
        /// Each string after the first becomes a subitem, but only the single column is created, so
        /// only the first string is shown as a column.
        /// </summary>
        public ListViewItem AddRow(String[] items, String imageKey)
        {
            ListViewItem lvItem = new ListViewItem(items);
            lstTermbases.Items.Add(lvItem);

            if (imageKey != null)
            {
                // The key is resolved against _Icons, so it only shows an icon after Clear has
                // loaded that key.
                lvItem.ImageKey = imageKey;
            }

            return lvItem;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region fields

        public ImageList _Icons = new ImageList();

        #endregion
    }
}
