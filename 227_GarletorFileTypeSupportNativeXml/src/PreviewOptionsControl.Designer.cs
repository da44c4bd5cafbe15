using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Native.Xml;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml
{
	partial class PreviewOptionsControl
	{
        private IContainer components;
		private TableLayoutPanel tableLayoutPanel1;
		private Label label1;
		private Button _selectTransformButton;
		private Button _addAdditionalFileButton;
		private Button _removeAdditionalFilesButton;
		private Label label2;
		private Label label3;
		private OpenFileDialog _selectFilesDialog;
		private GroupBox groupBox1;
		private Button _removeAllAdditionalFilesButton;
		private Button _clearTransformButton;
		private UltraDataSource _ultraDataSourceTransform;
		private Infragistics.Win.UltraWinGrid.UltraGrid _ultraGridTransform;
		private Infragistics.Win.UltraWinGrid.UltraGrid _ultraGridAdditionalFiles;
		private UltraDataSource _ultraDataSourceAdditionalFiles;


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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreviewOptionsControl));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FileName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("RelativePath");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("FileName");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("RelativePath");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FileName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("RelativePath");
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("FileName");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn4 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("RelativePath");
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this._selectTransformButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this._clearTransformButton = new System.Windows.Forms.Button();
            this._ultraGridTransform = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this._ultraDataSourceTransform = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this._addAdditionalFileButton = new System.Windows.Forms.Button();
            this._removeAdditionalFilesButton = new System.Windows.Forms.Button();
            this._removeAllAdditionalFilesButton = new System.Windows.Forms.Button();
            this._ultraGridAdditionalFiles = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this._ultraDataSourceAdditionalFiles = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this._selectFilesDialog = new System.Windows.Forms.OpenFileDialog();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._ultraGridTransform)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ultraDataSourceTransform)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ultraGridAdditionalFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ultraDataSourceAdditionalFiles)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._selectTransformButton, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this._clearTransformButton, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this._ultraGridTransform, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this._addAdditionalFileButton, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this._removeAdditionalFilesButton, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this._removeAllAdditionalFilesButton, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this._ultraGridAdditionalFiles, 0, 7);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.tableLayoutPanel1.SetColumnSpan(this.label1, 2);
            this.label1.Name = "label1";
            // 
            // _selectTransformButton
            // 
            resources.ApplyResources(this._selectTransformButton, "_selectTransformButton");
            this._selectTransformButton.Name = "_selectTransformButton";
            this._selectTransformButton.UseVisualStyleBackColor = true;
            this._selectTransformButton.Click += new System.EventHandler(this._selectTransformButton_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.tableLayoutPanel1.SetColumnSpan(this.label2, 2);
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.tableLayoutPanel1.SetColumnSpan(this.label3, 2);
            this.label3.Name = "label3";
            // 
            // _clearTransformButton
            // 
            resources.ApplyResources(this._clearTransformButton, "_clearTransformButton");
            this._clearTransformButton.Name = "_clearTransformButton";
            this._clearTransformButton.UseVisualStyleBackColor = true;
            this._clearTransformButton.Click += new System.EventHandler(this._clearTransformButton_Click);
            // 
            // _ultraGridTransform
            // 
            resources.ApplyResources(this._ultraGridTransform, "_ultraGridTransform");
            this._ultraGridTransform.DataSource = this._ultraDataSourceTransform;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this._ultraGridTransform.DisplayLayout.Appearance = appearance1;
            ultraGridColumn1.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn1.Header.Caption = resources.GetString("resource.Caption");
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Disabled;
            ultraGridColumn1.Width = 161;
            ultraGridColumn2.Header.Caption = resources.GetString("resource.Caption1");
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Disabled;
            ultraGridColumn2.Width = 133;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2});
            this._ultraGridTransform.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this._ultraGridTransform.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this._ultraGridTransform.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this._ultraGridTransform.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this._ultraGridTransform.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this._ultraGridTransform.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this._ultraGridTransform.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this._ultraGridTransform.DisplayLayout.MaxColScrollRegions = 1;
            this._ultraGridTransform.DisplayLayout.MaxRowScrollRegions = 1;
            this._ultraGridTransform.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this._ultraGridTransform.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            this._ultraGridTransform.DisplayLayout.Override.CardAreaAppearance = appearance5;
            appearance6.BorderColor = System.Drawing.Color.Silver;
            appearance6.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this._ultraGridTransform.DisplayLayout.Override.CellAppearance = appearance6;
            this._ultraGridTransform.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this._ultraGridTransform.DisplayLayout.Override.CellPadding = 0;
            appearance7.BackColor = System.Drawing.SystemColors.Control;
            appearance7.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance7.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance7.BorderColor = System.Drawing.SystemColors.Window;
            this._ultraGridTransform.DisplayLayout.Override.GroupByRowAppearance = appearance7;
            resources.ApplyResources(appearance8, "appearance8");
            this._ultraGridTransform.DisplayLayout.Override.HeaderAppearance = appearance8;
            this._ultraGridTransform.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this._ultraGridTransform.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance9.BackColor = System.Drawing.SystemColors.Window;
            appearance9.BorderColor = System.Drawing.Color.Silver;
            this._ultraGridTransform.DisplayLayout.Override.RowAppearance = appearance9;
            this._ultraGridTransform.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance10.BackColor = System.Drawing.SystemColors.ControlLight;
            this._ultraGridTransform.DisplayLayout.Override.TemplateAddRowAppearance = appearance10;
            this._ultraGridTransform.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this._ultraGridTransform.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this._ultraGridTransform.Name = "_ultraGridTransform";
            this.tableLayoutPanel1.SetRowSpan(this._ultraGridTransform, 2);
            this._ultraGridTransform.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this._ultraGridTransform_CellChange);
            // 
            // _ultraDataSourceTransform
            // 
            ultraDataColumn1.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
            ultraDataColumn2.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
            this._ultraDataSourceTransform.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2});
            this._ultraDataSourceTransform.UseBindingSource = true;
            // 
            // _addAdditionalFileButton
            // 
            resources.ApplyResources(this._addAdditionalFileButton, "_addAdditionalFileButton");
            this._addAdditionalFileButton.Name = "_addAdditionalFileButton";
            this._addAdditionalFileButton.UseVisualStyleBackColor = true;
            this._addAdditionalFileButton.Click += new System.EventHandler(this._addAdditionalFileButton_Click);
            // 
            // _removeAdditionalFilesButton
            // 
            resources.ApplyResources(this._removeAdditionalFilesButton, "_removeAdditionalFilesButton");
            this._removeAdditionalFilesButton.Name = "_removeAdditionalFilesButton";
            this._removeAdditionalFilesButton.UseVisualStyleBackColor = true;
            this._removeAdditionalFilesButton.Click += new System.EventHandler(this._removeAdditionalFilesButton_Click);
            // 
            // _removeAllAdditionalFilesButton
            // 
            resources.ApplyResources(this._removeAllAdditionalFilesButton, "_removeAllAdditionalFilesButton");
            this._removeAllAdditionalFilesButton.Name = "_removeAllAdditionalFilesButton";
            this._removeAllAdditionalFilesButton.UseVisualStyleBackColor = true;
            this._removeAllAdditionalFilesButton.Click += new System.EventHandler(this._removeAllAdditionalFilesButton_Click);
            // 
            // _ultraGridAdditionalFiles
            // 
            resources.ApplyResources(this._ultraGridAdditionalFiles, "_ultraGridAdditionalFiles");
            this._ultraGridAdditionalFiles.DataSource = this._ultraDataSourceAdditionalFiles;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this._ultraGridAdditionalFiles.DisplayLayout.Appearance = appearance11;
            ultraGridColumn3.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn3.Header.Caption = resources.GetString("resource.Caption2");
            ultraGridColumn3.Header.VisiblePosition = 0;
            ultraGridColumn3.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Disabled;
            ultraGridColumn3.Width = 164;
            ultraGridColumn4.Header.Caption = resources.GetString("resource.Caption3");
            ultraGridColumn4.Header.VisiblePosition = 1;
            ultraGridColumn4.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Disabled;
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn3,
            ultraGridColumn4});
            this._ultraGridAdditionalFiles.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this._ultraGridAdditionalFiles.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this._ultraGridAdditionalFiles.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance12.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance12.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance12.BorderColor = System.Drawing.SystemColors.Window;
            this._ultraGridAdditionalFiles.DisplayLayout.GroupByBox.Appearance = appearance12;
            appearance13.ForeColor = System.Drawing.SystemColors.GrayText;
            this._ultraGridAdditionalFiles.DisplayLayout.GroupByBox.BandLabelAppearance = appearance13;
            this._ultraGridAdditionalFiles.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance14.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance14.BackColor2 = System.Drawing.SystemColors.Control;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance14.ForeColor = System.Drawing.SystemColors.GrayText;
            this._ultraGridAdditionalFiles.DisplayLayout.GroupByBox.PromptAppearance = appearance14;
            this._ultraGridAdditionalFiles.DisplayLayout.MaxColScrollRegions = 1;
            this._ultraGridAdditionalFiles.DisplayLayout.MaxRowScrollRegions = 1;
            this._ultraGridAdditionalFiles.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this._ultraGridAdditionalFiles.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance15.BackColor = System.Drawing.SystemColors.Window;
            this._ultraGridAdditionalFiles.DisplayLayout.Override.CardAreaAppearance = appearance15;
            appearance16.BorderColor = System.Drawing.Color.Silver;
            appearance16.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this._ultraGridAdditionalFiles.DisplayLayout.Override.CellAppearance = appearance16;
            this._ultraGridAdditionalFiles.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this._ultraGridAdditionalFiles.DisplayLayout.Override.CellPadding = 0;
            appearance17.BackColor = System.Drawing.SystemColors.Control;
            appearance17.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance17.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance17.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance17.BorderColor = System.Drawing.SystemColors.Window;
            this._ultraGridAdditionalFiles.DisplayLayout.Override.GroupByRowAppearance = appearance17;
            resources.ApplyResources(appearance18, "appearance18");
            this._ultraGridAdditionalFiles.DisplayLayout.Override.HeaderAppearance = appearance18;
            this._ultraGridAdditionalFiles.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this._ultraGridAdditionalFiles.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            appearance19.BorderColor = System.Drawing.Color.Silver;
            this._ultraGridAdditionalFiles.DisplayLayout.Override.RowAppearance = appearance19;
            this._ultraGridAdditionalFiles.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance20.BackColor = System.Drawing.SystemColors.ControlLight;
            this._ultraGridAdditionalFiles.DisplayLayout.Override.TemplateAddRowAppearance = appearance20;
            this._ultraGridAdditionalFiles.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this._ultraGridAdditionalFiles.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this._ultraGridAdditionalFiles.Name = "_ultraGridAdditionalFiles";
            this.tableLayoutPanel1.SetRowSpan(this._ultraGridAdditionalFiles, 6);
            this._ultraGridAdditionalFiles.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this._ultraGridAdditionalFiles_CellChange);
            // 
            // _ultraDataSourceAdditionalFiles
            // 
            this._ultraDataSourceAdditionalFiles.Band.Columns.AddRange(new object[] {
            ultraDataColumn3,
            ultraDataColumn4});
            this._ultraDataSourceAdditionalFiles.UseBindingSource = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // PreviewOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "PreviewOptionsControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._ultraGridTransform)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ultraDataSourceTransform)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ultraGridAdditionalFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ultraDataSourceAdditionalFiles)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion
	}

}
