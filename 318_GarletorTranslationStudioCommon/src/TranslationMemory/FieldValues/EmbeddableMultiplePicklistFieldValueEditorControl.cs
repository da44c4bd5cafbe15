/*
 * Shows a field's picklist definitions as a checked list inside a bordered panel with two buttons,
 * and turns the checked entries into the field's value. Field must be set first, because it fills
 * the list; the FieldValue setter then checks entries by matching their names against it. The OK
 * button or Enter raises Confirm, and the Cancel button or Escape raises Cancel. The control only
 * raises these events, and any closing or committing is left to whoever subscribes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDataSource;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.FieldValues
{
    public class EmbeddableMultiplePicklistFieldValueEditorControl : UserControl
    {
        /// <summary>
        /// Definition last passed to Field; only its picklist items are offered for checking.
        /// </summary>
        private FieldDefinition _field;

        private IContainer components;
        private UltraDataSource _dataSource;
        private TableLayoutPanel _tableLayoutPanel;
        private Button _okButton;
        private Button _cancelButton;
        private CheckedListBox _checkedListBox;

        public EmbeddableMultiplePicklistFieldValueEditorControl()
        {
            InitializeComponent();

            Init();
        }

        private void Init()
        {
            // Lets Escape and Enter, pressed while the list has focus, raise Cancel and Confirm;
            // the buttons are wired separately in InitializeComponent.
            _checkedListBox.KeyDown += _checkedListBox_KeyDown;
        }

        /// <summary>
        /// Gets or sets the field for which to display values.
        /// </summary>
        public FieldDefinition Field
        {
            get { return _field; }
            set
            {
                _field = value;

                // Rebuilding drops every earlier check, so FieldValue must be assigned after
                // Field. The list is Sorted and each record displays its Name, so entries appear
                // in name order rather than definition order.
                _checkedListBox.Items.Clear();
                foreach (PicklistItemDefinition item in _field.PicklistItems)
                {
                    _checkedListBox.Items.Add(new PicklistItemRecord(item));
                }
            }
        }

        /// <summary>
        /// Gets or sets the values for the current field.
        /// </summary>
        public List<PicklistItem> FieldValue
        {
            get
            {
                var result = new List<PicklistItem>();

                // CheckedItems follows list order, so the result is in name order whatever order
                // the values were checked or assigned in. With nothing checked the result is an
                // empty list, not null.
                foreach (PicklistItemRecord item in _checkedListBox.CheckedItems)
                {
                    result.Add(item.Item.AsPicklistItem());
                }

                return result;
            }
            set
            {
                // Unchecks every entry first, so assigning null or an empty list leaves nothing
                // checked, and checks from an earlier assignment do not linger.
                for (var i = 0; i < this._checkedListBox.Items.Count; i++)
                {
                    this._checkedListBox.SetItemChecked(i, false);
                }
                
                if (value != null)
                {
                    foreach (var picklistItem in value)
                    {
                        // Matches by Name only. A value with no entry of that name leaves the
                        // checks unchanged and just clears the highlighted selection.
                        int index = FindRecordIndex(picklistItem);

                        if (index == -1)
                        {
                            this._checkedListBox.ClearSelected();
                        }
                        else
                        {
                            this._checkedListBox.SetItemChecked(index, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Event raised when the value should be confirmed.
        /// </summary>
        public event EventHandler Confirm;

        /// <summary>
        /// Event raised when the value should be cancelled.
        /// </summary>
        public event EventHandler Cancel;

        /// <summary>
        /// Selects the first item in list of available field values.
        /// </summary>
        public void SelectFirstItem()
        {
            // Focus comes first so that the selection and later keystrokes land in the list; with
            // no items, only the focus moves.
            this._checkedListBox.Focus();
            if (_checkedListBox.Items.Count > 0)
            {
                this._checkedListBox.SetSelected(0, true);
            }
        }

        /// <summary>
        /// Linear scan that returns the index of the first record whose definition Name equals the
        /// item's Name, or -1; e.g. list [Blue, Red] and item Red gives 1.
        /// </summary>
        private int FindRecordIndex(PicklistItem item)
        {
            for (var i = 0; i < this._checkedListBox.Items.Count; i++)
            {
                if (((PicklistItemRecord)this._checkedListBox.Items[i]).Item.Name == item.Name)
                {
                    return i;
                }
            }
            return -1;
        }

        private void OnConfirm()
        {
            EventHandler handler = this.Confirm;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        private void OnCancel()
        {
            EventHandler handler = this.Cancel;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        private void _okButton_Click(object sender, EventArgs e)
        {
            OnConfirm();
        }

        private void _cancelButton_Click(object sender, EventArgs e)
        {
            OnCancel();
        }

        /// <summary>
        /// Enter and Return are the same key code, so either comparison confirms; all other keys
        /// are left to the list's default handling.
        /// </summary>
        private void _checkedListBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                OnCancel();
            }
            else if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
            {
                OnConfirm();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            UltraDataColumn idColumn = new UltraDataColumn("id");
            UltraDataColumn valueColumn = new UltraDataColumn("value");
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EmbeddableMultiplePicklistFieldValueEditorControl));
            this._dataSource = new UltraDataSource(this.components);
            this._tableLayoutPanel = new TableLayoutPanel();
            this._okButton = new Button();
            this._cancelButton = new Button();
            this._checkedListBox = new CheckedListBox();
            ((ISupportInitialize)this._dataSource).BeginInit();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _dataSource
            // 
            idColumn.DataType = typeof(int);
            this._dataSource.Band.Columns.AddRange(new object[] { idColumn, valueColumn });
            this._dataSource.UseBindingSource = true;
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.BackColor = Color.White;
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._okButton, 1, 1);
            this._tableLayoutPanel.Controls.Add(this._cancelButton, 2, 1);
            this._tableLayoutPanel.Controls.Add(this._checkedListBox, 0, 0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _okButton
            // 
            resources.ApplyResources(this._okButton, "_okButton");
            this._okButton.Name = "_okButton";
            this._okButton.UseVisualStyleBackColor = true;
            this._okButton.Click += new EventHandler(this._okButton_Click);
            // 
            // _cancelButton
            // 
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.UseVisualStyleBackColor = true;
            this._cancelButton.Click += new EventHandler(this._cancelButton_Click);
            // 
            // _checkedListBox
            // 
            resources.ApplyResources(this._checkedListBox, "_checkedListBox");
            this._checkedListBox.CheckOnClick = true;
            this._tableLayoutPanel.SetColumnSpan(this._checkedListBox, 3);
            this._checkedListBox.FormattingEnabled = true;
            this._checkedListBox.Name = "_checkedListBox";
            this._checkedListBox.Sorted = true;
            // 
            // EmbeddableMultiplePicklistFieldValueEditorControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this._tableLayoutPanel);
            this.Name = "EmbeddableMultiplePicklistFieldValueEditorControl";
            ((ISupportInitialize)this._dataSource).EndInit();
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Wraps a definition so the list displays its Name through ToString, while FieldValue and
        /// FindRecordIndex can still reach the definition itself.
        /// </summary>
        class PicklistItemRecord
        {
            private readonly PicklistItemDefinition _item;

            public PicklistItemRecord(PicklistItemDefinition item)
            {
                _item = item;
            }

            public PicklistItemDefinition Item
            {
                get { return _item; }
            }

            public override string ToString()
            {
                return _item.Name;
            }
        }
    }
}
