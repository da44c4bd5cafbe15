/*
 * Turns an exception into tree nodes through ExceptionInfo. Setting the Exception property walks
 * the InnerExceptionInfo chain and, for each level, adds the message, its Properties as name/value
 * rows, and its StackTraceFrames under a "Stacktrace" child. The name/value rows use the
 * "namevalue" column set that InitializeComponent adds, so the property setter relies on that set
 * already existing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Garletor.Platform.UI.ExceptionsUI
{
    /// <summary>
    /// Shows an exception and its inner chain as a tree. Each exception gets a message node with
    /// name/value property rows and a "Stacktrace" node beneath it.
    /// </summary>
    public class ExceptionDetailsControl : UserControl
    {
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinTree.UltraTree _tree;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Exception _exception;

        public ExceptionDetailsControl()
        {
            // This must come first, because the Exception setter reads ColumnSets[0] and its
            // second column, and those exist only once InitializeComponent has added the
            // "namevalue" set.
            InitializeComponent();
        }

        /// <summary>
        /// Hidden from the designer's property grid, so the value is only set from code.
        /// </summary>
        [Browsable(false)]
        public Exception Exception
        {
            get { return _exception; }
            set
            {
                _exception = value;
                // A null value leaves the tree as it is.
                if (_exception != null)
                {
                    // Each ExceptionInfo supplies Message, Properties, StackTraceFrames and
                    // InnerExceptionInfo, and a null InnerExceptionInfo ends the loop below.
                    ExceptionInfo ex = new ExceptionInfo(_exception);
                    // Column set 0 is the "namevalue" set built in InitializeComponent. Only
                    // property rows use it, and the other nodes show plain text.
                    _tree.ColumnSettings.ColumnSets[0].BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
                    _tree.ColumnSettings.ColumnSets[0].Columns[1].AutoSizeMode = Infragistics.Win.UltraWinTree.ColumnAutoSizeMode.AllNodes;

                    // Outermost exception first, giving one top-level node per exception.
                    for (; ex != null; ex = ex.InnerExceptionInfo)
                    {
                        Infragistics.Win.UltraWinTree.UltraTreeNode n = _tree.Nodes.Add();
                        n.Text = ex.Message;
                        foreach (System.Collections.Generic.KeyValuePair<string, string> p in ex.Properties)
                        {
                            Infragistics.Win.UltraWinTree.UltraTreeNode t = n.Nodes.Add();
                            // Only nodes given this column set show two cells: the name cell is
                            // bold through appearance11, and the value cell holds strings.
                            t.Override.ColumnSet = _tree.ColumnSettings.ColumnSets[0];
                            t.Cells[0].Value = p.Key;
                            t.Cells[1].Value = p.Value;
                        }
                        Infragistics.Win.UltraWinTree.UltraTreeNode stTreeNode = n.Nodes.Add();
                        stTreeNode.Text = "Stacktrace";

                        // An exception with no frames still gets its "Stacktrace" node, which is
                        // then left empty.
                        foreach (String frame in ex.StackTraceFrames)
                        {
                            // The frames come from splitting on CR and LF separately, so each CRLF
                            // leaves an empty entry that is skipped here.
                            if (frame.Trim() != "")
                            {
                                Infragistics.Win.UltraWinTree.UltraTreeNode stNode = stTreeNode.Nodes.Add();
                                stNode.Text = frame;

                            }
                        }
                    }
                    // Resized after all nodes exist, so the value column fits the widest value at
                    // any depth.
                    _tree.ColumnSettings.ColumnSets[0].Columns[1].PerformAutoResize(Infragistics.Win.UltraWinTree.ColumnAutoSizeMode.AllNodesWithDescendants);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                    this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tree fills the table layout, which fills this control. The control grows and shrinks
        /// with its content but never below 200 by 100.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinTree.UltraTreeColumnSet ultraTreeColumnSet1 = new Infragistics.Win.UltraWinTree.UltraTreeColumnSet();
            Infragistics.Win.UltraWinTree.UltraTreeNodeColumn ultraTreeNodeColumn7 = new Infragistics.Win.UltraWinTree.UltraTreeNodeColumn();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTree.UltraTreeNodeColumn ultraTreeNodeColumn8 = new Infragistics.Win.UltraWinTree.UltraTreeNodeColumn();
            this._tree = new Infragistics.Win.UltraWinTree.UltraTree();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this._tree)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tree
            // 
            appearance11.FontData.BoldAsString = "True";
            ultraTreeNodeColumn7.CellAppearance = appearance11;
            ultraTreeNodeColumn7.Key = "name";
            ultraTreeNodeColumn7.LayoutInfo.LabelPosition = Infragistics.Win.UltraWinTree.NodeLayoutLabelPosition.None;
            ultraTreeNodeColumn7.LayoutInfo.SpanX = 2;
            ultraTreeNodeColumn7.LayoutInfo.SpanY = 2;
            ultraTreeNodeColumn8.DataType = typeof(string);
            ultraTreeNodeColumn8.Key = "value";
            ultraTreeNodeColumn8.LayoutInfo.LabelPosition = Infragistics.Win.UltraWinTree.NodeLayoutLabelPosition.None;
            ultraTreeNodeColumn8.LayoutInfo.PreferredCellSize = new System.Drawing.Size(213, 19);
            ultraTreeNodeColumn8.LayoutInfo.PreferredLabelSize = new System.Drawing.Size(213, 23);
            ultraTreeNodeColumn8.LayoutInfo.SpanX = 2;
            ultraTreeNodeColumn8.LayoutInfo.SpanY = 2;
            ultraTreeColumnSet1.Columns.Add(ultraTreeNodeColumn7);
            ultraTreeColumnSet1.Columns.Add(ultraTreeNodeColumn8);
            ultraTreeColumnSet1.Key = "namevalue";
            this._tree.ColumnSettings.ColumnSets.Add(ultraTreeColumnSet1);
            this._tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tree.Location = new System.Drawing.Point(3, 3);
            this._tree.Name = "_tree";
            this._tree.Size = new System.Drawing.Size(200, 120);
            this._tree.TabIndex = 0;
            this._tree.ViewStyle = Infragistics.Win.UltraWinTree.ViewStyle.FreeForm;
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this._tree, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(206, 126);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // ExceptionDetailsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(200, 100);
            this.Name = "ExceptionDetailsControl";
            this.Size = new System.Drawing.Size(206, 126);
            ((System.ComponentModel.ISupportInitialize)(this._tree)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
