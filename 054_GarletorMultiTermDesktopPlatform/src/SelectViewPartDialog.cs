/*
 * Shows a tool window that lists view parts by name, each with an icon, and reports which one the
 * user picks. The constructor fills an image list with one icon per distinct key derived from each
 * part's Description. It then creates one list item per part; the item's Tag holds the part and
 * its image is found by the same key. Selection changes copy the chosen part's Name and
 * Description into two labels. Key cycling and closing on key release are handled by
 * SelectViewPartListView, whose NextKeys and PreviousKeys are exposed here, and the dialog hides
 * itself whenever it loses activation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Garletor.MultiTerm.Desktop.Platform.InternalUI;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
    public class SelectViewPartDialog : Form, ISelectViewPartDialog
    {
        #region Constructor: SelectViewPartDialog(viewParts)

        public SelectViewPartDialog(ViewPartReferenceCollection viewParts)
        {
            if (viewParts == null)
            {
                throw new ArgumentNullException("viewParts");
            }

            // The designer controls, including the image list and list view used by the two fill
            // steps, must exist before either step runs.
            InitializeComponent();

            // Icons go in first because the items created next find their images by key in this
            // image list.
            AddViewPartIcons(viewParts);

            AddViewPartListViewItems(viewParts);                         

            // The handler is attached only after the list is filled; until the first selection
            // change, the labels keep their designer text.
            _viewPartListView.SelectedIndexChanged += _viewPartListView_SelectedIndexChanged;
        }

        #endregion

        #region Completed: Add view part icons

        /// <summary>
        /// Key shared by every part whose Description is null or empty.
        /// </summary>
        private const string DefaultViewPartIconKey = "defaultViewPartIconKey";

        /// <summary>
        /// Parts that map to the same key share one image: only the first such part's icon, or the
        /// default window icon if it has none, is added, and later ones are skipped because the key
        /// already exists.
        /// </summary>
        private void AddViewPartIcons(ViewPartReferenceCollection viewParts)
        {
            foreach (IViewPartReference viewPart in viewParts)
            {
                Icon icon = viewPart.Icon;
                if (icon == null)
                {
                    icon = ImageResources.ViewPartWindow;
                }

                string viewPartDescription = viewPart.Description;
                string viewPartIconKey = GetViewPartIconKey(viewPartDescription);
                if (viewPartIconKey != null)
                {
                    if (!_viewPartIconImageList.Images.ContainsKey(viewPartIconKey))
                    {
                        _viewPartIconImageList.Images.Add(viewPartIconKey, icon);
                    }
                }
            }
        }

        /// <summary>
        /// The backward scan overwrites period at every dot until it reaches a backslash, so it
        /// stops at the first dot of the last path segment. Example: "C:\docs\report.final.txt"
        /// gives ".final.txt". "a.b\readme" is returned whole, because its only dot lies before the
        /// backslash.
        /// </summary>
        private string GetViewPartIconKey(string viewPartDescription)
        {
            if (string.IsNullOrEmpty(viewPartDescription))
            {
                // No name or file-name specified.

                return DefaultViewPartIconKey;
            }

            // Return the part of the file name from its first period on.

            int period = -1;
            for (int index = viewPartDescription.Length - 1; index >= 0; index--)
            {
                char chr = viewPartDescription[index];
                if (chr == '.')
                {
                    period = index;
                }

                if (chr == '\\')
                {
                    break;
                }
            }

            if (period == -1)
            {
                return viewPartDescription;
            }

            return viewPartDescription.Substring(period);
        }              

        #endregion

        #region Completed: Add list view items

        private void AddViewPartListViewItems(ViewPartReferenceCollection viewParts)
        {
            foreach (IViewPartReference viewPart in viewParts)
            {
                ListViewItem listViewItem = CreateViewPartListViewItem(viewPart);
                _viewPartListView.Items.Add(listViewItem);
            }
        }

        /// <summary>
        /// Tag keeps the part instance itself, so SelectedViewPart and HasViewPart can match it by
        /// reference later.
        /// </summary>
        private ListViewItem CreateViewPartListViewItem(IViewPartReference viewPart)
        {
            ListViewItem listViewItem = new ListViewItem();
            listViewItem.Tag = viewPart;      
            listViewItem.Text = viewPart.Name;          

            // IndexOfKey gives -1 when the key is absent, and in that case ImageIndex keeps its
            // default.
            int imageIndex = GetViewPartIconIndex(viewPart);
            if (imageIndex > -1)
            {
                listViewItem.ImageIndex = GetViewPartIconIndex(viewPart);
            }
          
            return listViewItem;
        }

        /// <summary>
        /// Computes the same key as AddViewPartIcons, so both must keep using GetViewPartIconKey
        /// for items to find their icons.
        /// </summary>
        private int GetViewPartIconIndex(IViewPartReference viewPart)
        {
            string viewPartDescription = viewPart.Description;
            string viewPartIconKey = GetViewPartIconKey(viewPartDescription);         
            return _viewPartIconImageList.Images.IndexOfKey(viewPartIconKey);
        }

        #endregion

        #region Completed: Select view part updates

        /// <summary>
        /// An empty selection, for example after the setter deselects everything, clears both
        /// labels instead of leaving stale text.
        /// </summary>
        private void _viewPartListView_SelectedIndexChanged(object sender, EventArgs eventArgs)
        {
            IViewPartReference viewPart = SelectedViewPart;
            if (viewPart != null)
            {
                _selectedViewPartTitleLabel.Text = viewPart.Name;
                _selectedViewPartDescriptionLabel.Text = viewPart.Description;
            }
            else
            {
                _selectedViewPartTitleLabel.Text = "";
                _selectedViewPartDescriptionLabel.Text = "";
            }
        }

        #endregion

        #region Completed: Override OnPaintBackground

        protected override void OnPaintBackground(PaintEventArgs paintEventArgs)
        {
            base.OnPaintBackground(paintEventArgs);
        }

        #endregion

        #region ISelectViewPartDialog Members

        #region Completed: ISelectViewPartDialog Members

        /// <summary>
        /// The getter relies on MultiSelect being false, so the first selected item is the only
        /// one.
        /// </summary>
        public IViewPartReference SelectedViewPart
        {
            get
            {
                if (_viewPartListView.SelectedItems.Count < 1)
                {
                    return null;
                }

                return (IViewPartReference)_viewPartListView.SelectedItems[0].Tag;
            }
            set
            {
                // Null skips the membership check and deselects every item, since no item's Tag
                // equals null.
                if (value != null)
                {
                    if (!HasViewPart(value))
                    {
                        throw new ArgumentException("SelectedViewPart must correspond to one of the view parts in the list view.");
                    }
                }

                foreach (ListViewItem listViewItem in _viewPartListView.Items)
                {
                    // Object Tags are compared by reference: only the item holding this exact
                    // instance is selected, and all others are deselected.
                    listViewItem.Selected = (listViewItem.Tag == value);
                }
            }
        }

        /// <summary>
        /// A linear scan comparing Tags by reference, so an equal but distinct instance is not
        /// found.
        /// </summary>
        private bool HasViewPart(IViewPartReference viewPart)
        {
            foreach (ListViewItem listViewItem in _viewPartListView.Items)
            {
                if (listViewItem.Tag == viewPart)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Forwarded to the list view, which cycles the selection on this combination and also
        /// derives from it the key whose release hides the dialog.
        /// </summary>
        public Keys NextKeys
        {
            get { return _viewPartListView.NextKeys; }
            set { _viewPartListView.NextKeys = value; }
        }

        public Keys PreviousKeys
        {
            get { return _viewPartListView.PreviousKeys; }
            set { _viewPartListView.PreviousKeys = value; }
        }

        #endregion

        #region Completed: ISelectViewPartDialog.ShowDialog

        DialogResult ISelectViewPartDialog.ShowDialog()
        {
            return ShowDialog();
        }

        #endregion

        #endregion

        #region ICaptionable Members

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        #endregion

        #region Completed: OnDeactivate

        /// <summary>
        /// Hides the dialog as soon as another window is activated, so clicking outside it
        /// dismisses it.
        /// </summary>
        protected override void OnDeactivate(EventArgs eventArgs)
        {
            base.OnDeactivate(eventArgs);

            if (Visible)
            {
                Visible = false;
            }
        }

        #endregion

        #region Completed: Dispose

        /// <summary>
        /// The image list is created inside components, so disposing components also releases the
        /// icons.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private IContainer components;
        private System.Windows.Forms.Label _selectedViewPartDescriptionLabel;
        private System.Windows.Forms.Label _selectedViewPartTitleLabel;
        /// <summary>
        /// Keyed by GetViewPartIconKey results, and set as SmallImageList because View.List draws
        /// small images.
        /// </summary>
        private System.Windows.Forms.ImageList _viewPartIconImageList;
        private Label _activeViewsLabel;
        /// <summary>
        /// MultiSelect is false, and NextKeys and PreviousKeys start as Keys.None, so no key cycles
        /// the selection until a caller sets them.
        /// </summary>
        private SelectViewPartListView _viewPartListView;

        private void InitializeComponent()
        {
            this.components = new Container();
           
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectViewPartDialog));
            this._selectedViewPartDescriptionLabel = new System.Windows.Forms.Label();
            this._selectedViewPartTitleLabel = new System.Windows.Forms.Label();
            this._viewPartIconImageList = new System.Windows.Forms.ImageList(this.components);
            this._activeViewsLabel = new System.Windows.Forms.Label();
            this._viewPartListView = new SelectViewPartListView();
            this.SuspendLayout();
            // 
            // _selectedViewPartDescriptionLabel
            // 
            this._selectedViewPartDescriptionLabel.BackColor = Color.Transparent;
            resources.ApplyResources(this._selectedViewPartDescriptionLabel, "_selectedViewPartDescriptionLabel");
            this._selectedViewPartDescriptionLabel.Name = "_selectedViewPartDescriptionLabel";
            // 
            // _selectedViewPartTitleLabel
            // 
            this._selectedViewPartTitleLabel.BackColor = Color.Transparent;
            resources.ApplyResources(this._selectedViewPartTitleLabel, "_selectedViewPartTitleLabel");
            this._selectedViewPartTitleLabel.Name = "_selectedViewPartTitleLabel";
            // 
            // _viewPartIconImageList
            // 
            this._viewPartIconImageList.ColorDepth = ColorDepth.Depth32Bit;
            resources.ApplyResources(this._viewPartIconImageList, "_viewPartIconImageList");
            this._viewPartIconImageList.TransparentColor = Color.Transparent;
            // 
            // _activeViewsLabel
            // 
            resources.ApplyResources(_activeViewsLabel, "_activeViewsLabel");
            this._activeViewsLabel.BackColor = System.Drawing.Color.Transparent;           
            this._activeViewsLabel.Name = "_activeViewsLabel";                      
            // 
            // _viewPartListView
            // 
            resources.ApplyResources(this._viewPartListView, "_viewPartListView");
            this._viewPartListView.BackColor = SystemColors.ControlLightLight;
            this._viewPartListView.BorderStyle = BorderStyle.FixedSingle;
            this._viewPartListView.MultiSelect = false;
            this._viewPartListView.Name = "_viewPartListView";
            this._viewPartListView.NextKeys = Keys.None;
            this._viewPartListView.PreviousKeys = Keys.None;
            this._viewPartListView.SmallImageList = this._viewPartIconImageList;           
            this._viewPartListView.UseCompatibleStateImageBehavior = false;
            this._viewPartListView.View = View.List;            
            // 
            // SelectViewPartDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;                        
            this.Controls.Add(this._viewPartListView);            
            this.Controls.Add(this._selectedViewPartDescriptionLabel);
            this.Controls.Add(this._selectedViewPartTitleLabel);
            this.Controls.Add(this._activeViewsLabel);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;                                                      
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectViewPartDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;                                                                     
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
