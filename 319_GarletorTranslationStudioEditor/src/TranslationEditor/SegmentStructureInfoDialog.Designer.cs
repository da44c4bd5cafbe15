using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    partial class SegmentStructureInfoDialog
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private UltraGrid _grid;
        private ButtonPanel _buttonPanel;
        private UltraDataSource _dataSource;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SegmentStructureInfoDialog));
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand _grid_DisplayLayout_Band0 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn _grid_DisplayLayout_Band0_Column1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("index");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _grid_DisplayLayout_Band0_Column2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("context");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _grid_DisplayLayout_Band0_Column6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("code");
            Infragistics.Win.UltraWinGrid.UltraGridColumn _grid_DisplayLayout_Band0_Column3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("info");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn column2 = new UltraDataColumn("index");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn column1 = new UltraDataColumn("context");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn column6 = new UltraDataColumn("code");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn column4 = new UltraDataColumn("info");
            _grid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            _dataSource = new UltraDataSource(components);
            _buttonPanel = new Garletor.Platform.UI.ButtonPanel();
            ((System.ComponentModel.ISupportInitialize)(_grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_dataSource)).BeginInit();
            SuspendLayout();
            // 
            // _grid
            // 
            resources.ApplyResources(_grid, "_grid");
            _grid.DataSource = _dataSource;
            appearance8.BackColor = System.Drawing.SystemColors.Window;
            appearance8.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            _grid.DisplayLayout.Appearance = appearance8;
            _grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            _grid_DisplayLayout_Band0_Column1.Header.VisiblePosition = 0;
            _grid_DisplayLayout_Band0_Column1.Hidden = true;
            _grid_DisplayLayout_Band0_Column1.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Disabled;
            _grid_DisplayLayout_Band0_Column2.Header.Caption = resources.GetString("resource.Caption");
            _grid_DisplayLayout_Band0_Column2.Header.VisiblePosition = 1;
            _grid_DisplayLayout_Band0_Column2.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Disabled;
            _grid_DisplayLayout_Band0_Column2.Width = 170;
            _grid_DisplayLayout_Band0_Column6.Header.Caption = resources.GetString("resource.Caption1");
            _grid_DisplayLayout_Band0_Column6.Header.VisiblePosition = 2;
            _grid_DisplayLayout_Band0_Column6.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Disabled;
            _grid_DisplayLayout_Band0_Column6.Width = 56;
            _grid_DisplayLayout_Band0_Column3.Header.Caption = resources.GetString("resource.Caption2");
            _grid_DisplayLayout_Band0_Column3.Header.VisiblePosition = 3;
            _grid_DisplayLayout_Band0_Column3.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Disabled;
            _grid_DisplayLayout_Band0_Column3.Width = 282;
            _grid_DisplayLayout_Band0.Columns.AddRange(new object[] {
            _grid_DisplayLayout_Band0_Column1,
            _grid_DisplayLayout_Band0_Column2,
            _grid_DisplayLayout_Band0_Column6,
            _grid_DisplayLayout_Band0_Column3});
            _grid.DisplayLayout.BandsSerializer.Add(_grid_DisplayLayout_Band0);
            _grid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            _grid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance9.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            _grid.DisplayLayout.GroupByBox.Appearance = appearance9;
            appearance7.ForeColor = System.Drawing.SystemColors.GrayText;
            _grid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance7;
            _grid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance5.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance5.BackColor2 = System.Drawing.SystemColors.Control;
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance5.ForeColor = System.Drawing.SystemColors.GrayText;
            _grid.DisplayLayout.GroupByBox.PromptAppearance = appearance5;
            _grid.DisplayLayout.MaxColScrollRegions = 1;
            _grid.DisplayLayout.MaxRowScrollRegions = 1;
            _grid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            _grid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            _grid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            _grid.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            _grid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            _grid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            _grid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance2.BackColor = System.Drawing.SystemColors.Window;
            _grid.DisplayLayout.Override.CardAreaAppearance = appearance2;
            appearance10.BorderColor = System.Drawing.Color.Silver;
            appearance10.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            _grid.DisplayLayout.Override.CellAppearance = appearance10;
            _grid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            _grid.DisplayLayout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.True;
            _grid.DisplayLayout.Override.CellPadding = 0;
            _grid.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            appearance3.BackColor = System.Drawing.SystemColors.Control;
            appearance3.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance3.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance3.BorderColor = System.Drawing.SystemColors.Window;
            _grid.DisplayLayout.Override.GroupByRowAppearance = appearance3;
            resources.ApplyResources(appearance1, "appearance8");
            _grid.DisplayLayout.Override.HeaderAppearance = appearance1;
            _grid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            _grid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance4.BackColor = System.Drawing.SystemColors.Window;
            appearance4.BorderColor = System.Drawing.Color.Silver;
            _grid.DisplayLayout.Override.RowAppearance = appearance4;
            _grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            _grid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.AutoFixed;
            _grid.DisplayLayout.Override.RowSizingAutoMaxLines = 5;
            _grid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            _grid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            _grid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            appearance6.BackColor = System.Drawing.SystemColors.ControlLight;
            _grid.DisplayLayout.Override.TemplateAddRowAppearance = appearance6;
            _grid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            _grid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            _grid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            _grid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            _grid.Name = "_grid";
            // 
            // _dataSource
            // 
            column2.DataType = typeof(int);
            _dataSource.Band.Columns.AddRange(new object[] {
            column2,
            column1,
            column6,
            column4});
            _dataSource.UseBindingSource = true;
            // 
            // _buttonPanel
            // 
            _buttonPanel.ButtonHeight = 23;
            _buttonPanel.ButtonMargin = 8;
            _buttonPanel.ButtonRightMargin = 8;
            _buttonPanel.Buttons = Buttons.Close | Buttons.Help;
            _buttonPanel.ButtonTopMargin = 8;
            _buttonPanel.ButtonWidth = 75;
            resources.ApplyResources(_buttonPanel, "_buttonPanel");
            _buttonPanel.MinimumSize = new System.Drawing.Size(174, 39);
            _buttonPanel.Name = "_buttonPanel";
            // 
            // SegmentContextDialog
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(_buttonPanel);
            Controls.Add(_grid);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SegmentContextDialog";
            ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(_grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_dataSource)).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
