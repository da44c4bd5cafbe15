namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.ScoringSettings
{
    partial class TranslationFailCriteriaSettingsPageControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridQualityScoring;
        private System.Windows.Forms.Panel groupBoxQualityScoring;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelScoring;
        private System.Windows.Forms.Label labelScoring;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TranslationFailCriteriaSettingsPageControl));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxQualityScoring = new System.Windows.Forms.Panel();
            this.tableLayoutPanelScoring = new System.Windows.Forms.TableLayoutPanel();
            this.ultraGridQualityScoring = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.labelScoring = new System.Windows.Forms.Label();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel.SuspendLayout();
            this.groupBoxQualityScoring.SuspendLayout();
            this.tableLayoutPanelScoring.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridQualityScoring)).BeginInit();
            this.tableLayoutPanelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // groupBoxQualityScoring
            // 
            resources.ApplyResources(this.groupBoxQualityScoring, "groupBoxQualityScoring");
            this.groupBoxQualityScoring.Controls.Add(this.tableLayoutPanelScoring);
            this.groupBoxQualityScoring.Name = "groupBoxQualityScoring";
            this.groupBoxQualityScoring.TabStop = false;
            // 
            // tableLayoutPanelScoring
            // 
            resources.ApplyResources(this.tableLayoutPanelScoring, "tableLayoutPanelScoring");
            this.tableLayoutPanelScoring.Controls.Add(this.ultraGridQualityScoring, 0, 1);
            this.tableLayoutPanelScoring.Controls.Add(this.labelScoring, 0, 0);
            this.tableLayoutPanelScoring.Name = "tableLayoutPanelScoring";
            // 
            // ultraGridQualityScoring
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGridQualityScoring.DisplayLayout.Appearance = appearance1;
            this.ultraGridQualityScoring.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridQualityScoring.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridQualityScoring.DisplayLayout.ColumnChooserEnabled = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridQualityScoring.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridQualityScoring.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.ultraGridQualityScoring.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridQualityScoring.DisplayLayout.GroupByBox.Hidden = true;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridQualityScoring.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.ultraGridQualityScoring.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridQualityScoring.DisplayLayout.MaxRowScrollRegions = 1;
            this.ultraGridQualityScoring.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.ultraGridQualityScoring.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.ultraGridQualityScoring.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridQualityScoring.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGridQualityScoring.DisplayLayout.Override.CardAreaAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Control;
            appearance6.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance6.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance6.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridQualityScoring.DisplayLayout.Override.GroupByRowAppearance = appearance6;
            this.ultraGridQualityScoring.DisplayLayout.Override.GroupByRowInitialExpansionState = Infragistics.Win.UltraWinGrid.GroupByRowInitialExpansionState.Expanded;
            this.ultraGridQualityScoring.DisplayLayout.Override.HeaderPlacement = Infragistics.Win.UltraWinGrid.HeaderPlacement.FixedOnTop;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            appearance7.BorderColor = System.Drawing.Color.Silver;
            this.ultraGridQualityScoring.DisplayLayout.Override.RowAppearance = appearance7;
            this.ultraGridQualityScoring.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridQualityScoring.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.ultraGridQualityScoring.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGridQualityScoring.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance8.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGridQualityScoring.DisplayLayout.Override.TemplateAddRowAppearance = appearance8;
            this.ultraGridQualityScoring.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridQualityScoring.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridQualityScoring.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            resources.ApplyResources(this.ultraGridQualityScoring, "ultraGridQualityScoring");
            this.ultraGridQualityScoring.Name = "ultraGridQualityScoring";
            this.ultraGridQualityScoring.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGridQualityScoring_AfterCellUpdate);
            this.ultraGridQualityScoring.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGridQualityScoring_InitializeLayout);
            this.ultraGridQualityScoring.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ultraGridQualityScoring_InitializeRow);
            this.ultraGridQualityScoring.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGridQualityScoring_CellChange);
            // 
            // labelScoring
            // 
            resources.ApplyResources(this.labelScoring, "labelScoring");
            this.labelScoring.Name = "labelScoring";
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.AllowDrop = true;
            resources.ApplyResources(this.tableLayoutPanelMain, "tableLayoutPanelMain");
            this.tableLayoutPanelMain.Controls.Add(this.groupBoxQualityScoring, 0, 0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            // 
            // TranslationFailCriteriaSettingsPageControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Name = "TranslationFailCriteriaSettingsPageControl";
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.groupBoxQualityScoring.ResumeLayout(false);
            this.tableLayoutPanelScoring.ResumeLayout(false);
            this.tableLayoutPanelScoring.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridQualityScoring)).EndInit();
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
