/*
 * A WinForms dialog that shows and edits the advanced properties of a MatchRule: soft break, word
 * stop, can hide, text equivalent and segmentation hint. The constructor builds the controls,
 * fills the hint combo box, preselects MayExclude, then copies the rule's values into the
 * controls. A caller may set TagType before the form loads, and the Load handler uses it to enable
 * either the can-hide checkbox or the text-equivalent box. Edited values are read back through the
 * public properties, and the shown methods never write to the rule.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.AdministrationUI;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Processors.WinUI
{
    public class AdvancedTagPropertiesForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Source of the initial control values; it is read only in ApplySettings.
        /// </summary>
        readonly MatchRule _rule;
        /// <summary>
        /// Starts as Content in the constructor and is read only by the Load handler, so a TagType
        /// set after loading does not change which controls are enabled.
        /// </summary>
        MatchRule.TagTypeOption _tagType;
        private const string HELP_ID = "Content_Processing_Advanaced";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ButtonPanel buttonPanel1;
        private System.Windows.Forms.CheckBox _IsWordStopCheckBox;
        private System.Windows.Forms.CheckBox _IsSoftBreakCheckBox;
        private System.Windows.Forms.CheckBox _CanHideCheckBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox _TextEquivalentTextBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox _segmentationHintComboBox;

        /// <summary>
        /// The order of the Add calls fixes the order of the entries in the drop-down list.
        /// </summary>
        class SegmentationHintComboItems : List<SegmentationHintComboItem>
        {
            public SegmentationHintComboItems()
            {
                Add(new SegmentationHintComboItem
                {
                    DisplayValue =
                    StringResources.SegmentationHint_Include,
                    SegmentationHint = SegmentationHint.Include
                });

                Add(new SegmentationHintComboItem
                {
                    DisplayValue =
                    StringResources.SegmentationHint_IncludeWithText,
                    SegmentationHint = SegmentationHint.IncludeWithText
                });

                Add(new SegmentationHintComboItem
                {
                    DisplayValue =
                    StringResources.SegmentationHint_Exclude,
                    SegmentationHint = SegmentationHint.Exclude
                });

                Add(new SegmentationHintComboItem
                {
                    DisplayValue =
                    StringResources.SegmentationHint_MayExclude,
                    SegmentationHint = SegmentationHint.MayExclude
                });
            }
        }

        /// <summary>
        /// The combo box shows DisplayValue through DisplayMember, and each item keeps the enum
        /// value it stands for.
        /// </summary>
        class SegmentationHintComboItem
        {
            public string DisplayValue { get; set; }
            public SegmentationHint SegmentationHint { get; set; }
        }



        public
        AdvancedTagPropertiesForm(MatchRule rule)
        {
            InitializeComponent();
            _rule = rule;
            _tagType = MatchRule.TagTypeOption.Content;

            _segmentationHintComboBox.DisplayMember = "DisplayValue";

            var segmentationHintComboItems = new SegmentationHintComboItems();
            foreach (var item in segmentationHintComboItems)
            {
                _segmentationHintComboBox.Items.Add(item);
            }

            // Preselects MayExclude as the fallback, so SelectedItem is not null even when the
            // rule's hint matches no item.
            foreach (var portfolioItem in _segmentationHintComboBox.Items)
            {
                if ((portfolioItem as SegmentationHintComboItem).SegmentationHint == SegmentationHint.MayExclude)
                {
                    _segmentationHintComboBox.SelectedItem = portfolioItem;
                }
            }

            // Must run after the combo box is filled, because it picks the rule's hint by
            // searching the combo box items.
            ApplySettings();
        }

        public MatchRule.TagTypeOption TagType
        {
            set { _tagType = value; }
        }


        public bool IsSoftBreak
        {
            get { return _IsSoftBreakCheckBox.Checked; }
            set { _IsSoftBreakCheckBox.Checked = value; }
        }

        public bool IsWordStop
        {
            get { return _IsWordStopCheckBox.Checked; }
            set { _IsWordStopCheckBox.Checked = value; }
        }

        public bool CanHide
        {
            get { return _CanHideCheckBox.Checked; }
            set { _CanHideCheckBox.Checked = value; }
        }

        public string TextEquivalent
        {
            get { return _TextEquivalentTextBox.Text; }
            set { _TextEquivalentTextBox.Text = value; }
        }

        /// <summary>
        /// The setter selects the item whose hint equals the value; if no item matches, the
        /// previous selection stays.
        /// </summary>
        public SegmentationHint SegmentationHint
        {
            get { return GetSegmentationHint(); }
            set
            {
                foreach (var item in _segmentationHintComboBox.Items)
                {
                    if ((item as SegmentationHintComboItem).SegmentationHint == value)
                    {
                        _segmentationHintComboBox.SelectedItem = item;
                    }
                }
            }
        }

        private SegmentationHint GetSegmentationHint()
        {
            // If nothing were selected, the cast would yield null and reading SegmentationHint
            // would throw; the constructor's preselection prevents that.
            return ((SegmentationHintComboItem)_segmentationHintComboBox.SelectedItem).SegmentationHint;
        }

        /// <summary>
        /// Pushes the rule's values into the controls. The loop returns at the first match; for a
        /// hint outside the four listed, the MayExclude default stays selected.
        /// </summary>
        private void ApplySettings()
        {
            _IsSoftBreakCheckBox.Checked = _rule.IsSoftBreak;
            _IsWordStopCheckBox.Checked = _rule.IsWordStop;
            _CanHideCheckBox.Checked = _rule.CanHide;
            _TextEquivalentTextBox.Text = _rule.TextEquivalent;

            foreach (var item in _segmentationHintComboBox.Items)
            {
                if ((item as SegmentationHintComboItem).SegmentationHint == _rule.SegmentationHint)
                {
                    _segmentationHintComboBox.SelectedItem = item;
                    return;
                }
            }
        }

        private void AdvancedTagPropertiesForm_Load(object sender, EventArgs e)
        {
            // For example, Content disables can-hide and enables the text equivalent, while any
            // other tag type reverses both.
            if (_tagType == MatchRule.TagTypeOption.Content)
            {
                _CanHideCheckBox.Enabled = false;
                _TextEquivalentTextBox.Enabled = true;
            }
            else
            {
                _CanHideCheckBox.Enabled = true;
                _TextEquivalentTextBox.Enabled = false;
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Text, sizes and positions come from the form's resources, keyed by each control's name.
        /// Controls sit in a five-row table inside the group box, and the Load handler is attached
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedTagPropertiesForm));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._IsWordStopCheckBox = new System.Windows.Forms.CheckBox();
            this._IsSoftBreakCheckBox = new System.Windows.Forms.CheckBox();
            this._CanHideCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this._TextEquivalentTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this._segmentationHintComboBox = new System.Windows.Forms.ComboBox();
            this.buttonPanel1 = new ButtonPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this._IsWordStopCheckBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._IsSoftBreakCheckBox, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._CanHideCheckBox, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this._TextEquivalentTextBox, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this._segmentationHintComboBox, 1, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // _IsWordStopCheckBox
            // 
            resources.ApplyResources(this._IsWordStopCheckBox, "_IsWordStopCheckBox");
            this.tableLayoutPanel1.SetColumnSpan(this._IsWordStopCheckBox, 2);
            this._IsWordStopCheckBox.Name = "_IsWordStopCheckBox";
            this._IsWordStopCheckBox.UseVisualStyleBackColor = true;
            // 
            // _IsSoftBreakCheckBox
            // 
            resources.ApplyResources(this._IsSoftBreakCheckBox, "_IsSoftBreakCheckBox");
            this.tableLayoutPanel1.SetColumnSpan(this._IsSoftBreakCheckBox, 2);
            this._IsSoftBreakCheckBox.Name = "_IsSoftBreakCheckBox";
            this._IsSoftBreakCheckBox.UseVisualStyleBackColor = true;
            // 
            // _CanHideCheckBox
            // 
            resources.ApplyResources(this._CanHideCheckBox, "_CanHideCheckBox");
            this.tableLayoutPanel1.SetColumnSpan(this._CanHideCheckBox, 2);
            this._CanHideCheckBox.Name = "_CanHideCheckBox";
            this._CanHideCheckBox.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _TextEquivalentTextBox
            // 
            resources.ApplyResources(this._TextEquivalentTextBox, "_TextEquivalentTextBox");
            this._TextEquivalentTextBox.Name = "_TextEquivalentTextBox";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // _segmentationHintComboBox
            // 
            resources.ApplyResources(this._segmentationHintComboBox, "_segmentationHintComboBox");
            this._segmentationHintComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._segmentationHintComboBox.FormattingEnabled = true;
            this._segmentationHintComboBox.Name = "_segmentationHintComboBox";
            // 
            // buttonPanel1
            // 
            this.buttonPanel1.ButtonHeight = 23;
            this.buttonPanel1.ButtonMargin = 8;
            this.buttonPanel1.ButtonRightMargin = 8;
            this.buttonPanel1.ButtonTopMargin = 8;
            this.buttonPanel1.ButtonWidth = 75;
            resources.ApplyResources(this.buttonPanel1, "buttonPanel1");
            this.buttonPanel1.MinimumSize = new System.Drawing.Size(174, 39);
            this.buttonPanel1.Name = "buttonPanel1";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // AdvancedTagPropertiesForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonPanel1);
            this.Name = "AdvancedTagPropertiesForm";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.AdvancedTagPropertiesForm_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
