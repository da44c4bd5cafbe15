/*
 * Shows a title, an optional message and a list of setting categories and pages that the user
 * opens by double-click. Callers clear the list and add entries one at a time. Each entry keeps
 * its reference in the item's Tag and, when it has an icon, a 16 by 16 image in a shared image
 * list. After every change the prompt text and list visibility are recomputed from the item count,
 * and a double-click raises Selected with the chosen entry's reference.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using Garletor.MultiTerm.Desktop.Platform.Settings;

namespace Garletor.MultiTerm.Desktop.Common
{
    public class BlankSettingsPageControl : UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList _imageList;
        private System.Windows.Forms.Label _messageLabel;
        private System.Windows.Forms.ListView _listView;
        private System.Windows.Forms.Label _selectLabel;
        private System.Windows.Forms.GroupBox _groupBox;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;

        /// <summary>
        /// Raised on double-click with the reference stored in the selected item's Tag.
        /// </summary>
        public event EventHandler<SelectedEventArgs> Selected;

        public BlankSettingsPageControl()
        {
            InitializeComponent();

            // The list starts empty, so this shows the no-settings text and hides the list.
            UpdateControls();
        }

        public string Title
        {
            get
            {
                return _groupBox.Text;
            }
            set
            {
                _groupBox.Text = value;
            }
        }

        public string Message
        {
            get
            {
                return _messageLabel.Text;
            }
            set
            {
                _messageLabel.Text = value;
                _messageLabel.Visible = !string.IsNullOrEmpty(value);
                // Row 1 is the empty fixed-height row under the message label; it becomes a
                // 20-pixel gap only when there is a message.
                _tableLayoutPanel.RowStyles[1].Height = !string.IsNullOrEmpty(value) ? 20 : 0;
            }
        }

        public void ClearItems()
        {
            // Clearing the images too restarts the key numbering at "0".
            _imageList.Images.Clear();
            _listView.Items.Clear();

            UpdateControls();
        }

        public void AddCategory(ISettingsPageCategoryReference category)
        {
            _listView.Visible = true;
            if (category.Icon != null)
            {
                // The key is the current image count: the first icon gets "0" and the next "1", so
                // keys stay unique until ClearItems.
                string key = _imageList.Images.Count.ToString();
                Image icon = IconUtil.IconToBitmap(category.Icon, 16, 16);
                _imageList.Images.Add(key, icon);
                ListViewItem item = _listView.Items.Add(category.Name, key);
                item.Tag = category;
            }
            else
            {
                ListViewItem item = _listView.Items.Add(category.Name);
                item.Tag = category;
            }

            // The count is now at least one, so this keeps the list shown and switches to the
            // select prompt.
            UpdateControls();
        }

        /// <summary>
        /// Same steps as AddCategory, with the page reference kept in the Tag.
        /// </summary>
        public void AddPage(ISettingsPageReference page)
        {
            _listView.Visible = true;
            if (page.Icon != null)
            {
                string key = _imageList.Images.Count.ToString();
                Image icon = IconUtil.IconToBitmap(page.Icon, 16, 16);
                _imageList.Images.Add(key, icon);
                ListViewItem item = _listView.Items.Add(page.Name, key);
                item.Tag = page;
            }
            else
            {
                ListViewItem item = _listView.Items.Add(page.Name);
                item.Tag = page;
            }

            UpdateControls();
        }

        private void UpdateControls()
        {
            UpdateSelectLabelText();
            UpdateListViewVisible();
        }

        private void UpdateSelectLabelText()
        {
            _selectLabel.Text = _listView.Items.Count > 0 ?
                StringResources.BlankSettingsPageControl_SelectOneOfTheFollowingSettings :
                StringResources.BlankSettingsPageControl_ThereAreNoSettingsToChangeInThisCategory;
        }

        private void UpdateListViewVisible()
        {
            _listView.Visible = _listView.Items.Count > 0;
        }

        private void _listView_DoubleClick(object sender, EventArgs eventArgs)
        {
            // MultiSelect is off, so at most one item is selected; nothing is raised with no
            // selection or no subscriber.
            if (_listView.SelectedItems.Count > 0 && Selected != null)
            {
                object selected = _listView.SelectedItems[0].Tag;
                Selected(this, new SelectedEventArgs(selected));
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BlankSettingsPageControl));
            this._imageList = new System.Windows.Forms.ImageList(this.components);
            this._messageLabel = new System.Windows.Forms.Label();
            this._listView = new System.Windows.Forms.ListView();
            this._selectLabel = new System.Windows.Forms.Label();
            this._groupBox = new System.Windows.Forms.GroupBox();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._groupBox.SuspendLayout();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _imageList
            // 
            this._imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this._imageList, "_imageList");
            this._imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // _messageLabel
            // 
            resources.ApplyResources(this._messageLabel, "_messageLabel");
            this._messageLabel.Name = "_messageLabel";
            // 
            // _listView
            // 
            resources.ApplyResources(this._listView, "_listView");
            this._listView.ForeColor = Color.FromArgb(10, 30, 44);
            this._listView.MultiSelect = false;
            this._listView.Name = "_listView";
            this._listView.SmallImageList = this._imageList;
            this._listView.UseCompatibleStateImageBehavior = false;
            this._listView.View = System.Windows.Forms.View.List;
            this._listView.DoubleClick += this._listView_DoubleClick;
            // 
            // _selectLabel
            // 
            resources.ApplyResources(this._selectLabel, "_selectLabel");
            this._selectLabel.Name = "_selectLabel";
            // 
            // _groupBox
            // 
            resources.ApplyResources(this._groupBox, "_groupBox");
            this._groupBox.Controls.Add(this._tableLayoutPanel);
            this._groupBox.ForeColor = Color.FromArgb(10, 30, 44);
            this._groupBox.Name = "_groupBox";
            this._groupBox.TabStop = false;
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            // The rows' styles are set here: Mono takes no table layout settings from resources.
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.Controls.Add(this._messageLabel, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._listView, 0, 3);
            this._tableLayoutPanel.Controls.Add(this._selectLabel, 0, 2);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // BlankSettingsPageControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._groupBox);
            this.Name = "BlankSettingsPageControl";
            this._groupBox.ResumeLayout(false);
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
