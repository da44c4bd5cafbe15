namespace Garletor.Desktop.Platform.WinForms
{
	partial class HelpDialog
	{
		private System.ComponentModel.IContainer components;

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HelpDialog));
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("PopupMenuTool");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("BackButton");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ForwardButton");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("StopButton");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("HomeButton");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("PopupMenuTool");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OnlineButton");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OfflineButton");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("BackButton");
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ForwardButton");
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("StopButton");
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("HomeButton");
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OnlineButton");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OfflineButton");
			this.webBrowser = new Garletor.Desktop.Platform.WinForms.WebBrowser2();
			this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraStatusBar1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
			this.ultraPopupControlContainer1 = new Infragistics.Win.Misc.UltraPopupControlContainer(this.components);
			this._HelpDialog_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._HelpDialog_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._HelpDialog_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._HelpDialog_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
			this.SuspendLayout();
			// 
			// webBrowser
			// 
			resources.ApplyResources(this.webBrowser, "webBrowser");
			this.webBrowser.Name = "webBrowser";
			// 
			// ultraStatusBar1
			// 
			resources.ApplyResources(this.ultraStatusBar1, "ultraStatusBar1");
			this.ultraStatusBar1.Name = "ultraStatusBar1";
			this.ultraStatusBar1.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.VisualStudio2005;
			// 
			// _HelpDialog_Toolbars_Dock_Area_Left
			// 
			this._HelpDialog_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._HelpDialog_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
			this._HelpDialog_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._HelpDialog_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this._HelpDialog_Toolbars_Dock_Area_Left, "_HelpDialog_Toolbars_Dock_Area_Left");
			this._HelpDialog_Toolbars_Dock_Area_Left.Name = "_HelpDialog_Toolbars_Dock_Area_Left";
			this._HelpDialog_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// ultraToolbarsManager1
			// 
			this.ultraToolbarsManager1.DesignerFlags = 1;
			this.ultraToolbarsManager1.DockWithinContainer = this;
			this.ultraToolbarsManager1.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
			this.ultraToolbarsManager1.LockToolbars = true;
			this.ultraToolbarsManager1.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
			this.ultraToolbarsManager1.ShowQuickCustomizeButton = false;
			ultraToolbar1.DockedColumn = 0;
			ultraToolbar1.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			ultraToolbar1.DockedRow = 0;
			ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool1,
            buttonTool1,
            buttonTool2,
            buttonTool3,
            buttonTool4});
			resources.ApplyResources(ultraToolbar1, "ultraToolbar1");
			this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
			this.ultraToolbarsManager1.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
			this.ultraToolbarsManager1.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
			popupMenuTool2.SharedProps.Caption = resources.GetString("resource.Caption");
			popupMenuTool2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool5,
            buttonTool6});
			appearance1.Image = global::Garletor.Desktop.Platform.WinForms.ImageResources.arrow_left_blue;
			buttonTool7.SharedProps.AppearancesSmall.Appearance = appearance1;
			buttonTool7.SharedProps.Caption = resources.GetString("resource.Caption1");
			appearance2.Image = global::Garletor.Desktop.Platform.WinForms.ImageResources.arrow_right_blue;
			buttonTool8.SharedProps.AppearancesSmall.Appearance = appearance2;
			buttonTool8.SharedProps.Caption = resources.GetString("resource.Caption2");
			appearance3.Image = global::Garletor.Desktop.Platform.WinForms.ImageResources.error;
			buttonTool9.SharedProps.AppearancesSmall.Appearance = appearance3;
			buttonTool9.SharedProps.Caption = resources.GetString("resource.Caption3");
			appearance4.Image = global::Garletor.Desktop.Platform.WinForms.ImageResources.house;
			buttonTool10.SharedProps.AppearancesSmall.Appearance = appearance4;
			buttonTool10.SharedProps.Caption = resources.GetString("resource.Caption4");
			buttonTool10.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
			buttonTool11.SharedProps.Caption = resources.GetString("resource.Caption5");
			buttonTool11.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			buttonTool12.SharedProps.Caption = resources.GetString("resource.Caption6");
			this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool2,
            buttonTool7,
            buttonTool8,
            buttonTool9,
            buttonTool10,
            buttonTool11,
            buttonTool12});
			this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
			// 
			// _HelpDialog_Toolbars_Dock_Area_Right
			// 
			this._HelpDialog_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._HelpDialog_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
			this._HelpDialog_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._HelpDialog_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this._HelpDialog_Toolbars_Dock_Area_Right, "_HelpDialog_Toolbars_Dock_Area_Right");
			this._HelpDialog_Toolbars_Dock_Area_Right.Name = "_HelpDialog_Toolbars_Dock_Area_Right";
			this._HelpDialog_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// _HelpDialog_Toolbars_Dock_Area_Top
			// 
			this._HelpDialog_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._HelpDialog_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
			this._HelpDialog_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._HelpDialog_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this._HelpDialog_Toolbars_Dock_Area_Top, "_HelpDialog_Toolbars_Dock_Area_Top");
			this._HelpDialog_Toolbars_Dock_Area_Top.Name = "_HelpDialog_Toolbars_Dock_Area_Top";
			this._HelpDialog_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// _HelpDialog_Toolbars_Dock_Area_Bottom
			// 
			this._HelpDialog_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._HelpDialog_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
			this._HelpDialog_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._HelpDialog_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this._HelpDialog_Toolbars_Dock_Area_Bottom, "_HelpDialog_Toolbars_Dock_Area_Bottom");
			this._HelpDialog_Toolbars_Dock_Area_Bottom.Name = "_HelpDialog_Toolbars_Dock_Area_Bottom";
			this._HelpDialog_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// HelpDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.webBrowser);
			this.Controls.Add(this._HelpDialog_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._HelpDialog_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._HelpDialog_Toolbars_Dock_Area_Top);
			this.Controls.Add(this._HelpDialog_Toolbars_Dock_Area_Bottom);
			this.Controls.Add(this.ultraStatusBar1);
			this.KeyPreview = true;
			this.Name = "HelpDialog";
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private Garletor.Desktop.Platform.WinForms.WebBrowser2 webBrowser;
		private Infragistics.Win.UltraWinStatusBar.UltraStatusBar ultraStatusBar1;
		private Infragistics.Win.Misc.UltraPopupControlContainer ultraPopupControlContainer1;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _HelpDialog_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _HelpDialog_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _HelpDialog_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _HelpDialog_Toolbars_Dock_Area_Bottom;
	}
}
