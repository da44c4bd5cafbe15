/*
 * Shows a modal dialog that lists a plugin's invalid assembly references in an Infragistics grid,
 * with an icon, a message, an optional question and a button set chosen from the kinds of errors
 * present. Init must run before the form is shown: it stores the list, builds the icons, hooks the
 * grid's row handler and picks the message. OnLoad then sets column captions, attaches the Error
 * column's sort comparer and binds the stored list. Each bound row is filled by the InitializeRow
 * handler, which maps the reference's error to a text and an icon.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Platform.Interfaces.UI;

namespace Garletor.Platform.UI
{
	internal class InvalidGarletorAssemblyReferenceDialog : Form, IInvalidGarletorAssemblyReferenceDialog
	{
		/// <summary>
		/// Orders the Error column by a rank taken from the error kind rather than by its displayed
		/// text: newer is 3, older is 2, not public is 1 and any other value is 0, so the column's
		/// ascending sort lists not-public rows first.
		/// </summary>
		private class ValidationErrorSortComparer : IComparer
		{
			#region Implementation of IComparer

			/// <summary>
			/// Both arguments are grid cells, and their ranks are compared as integers; for
			/// example, older (2) against newer (3) gives a negative result, so the older row sorts
			/// first.
			/// </summary>
			public int Compare(object x, object y)
			{
				int xValue = GetValidationErrorValue(x);
				int yValue = GetValidationErrorValue(y);

				return xValue.CompareTo(yValue);
			}
			#endregion

			private int GetValidationErrorValue(object obj)
			{
				// Assumes this comparer is set only on a column of this grid, whose rows are bound
				// to InvalidGarletorAssemblyReference items.
				UltraGridCell cell = (UltraGridCell) obj;
				var reference = ((InvalidGarletorAssemblyReference)cell.Row.ListObject);
				if (reference.ValidationError == GarletorAssemblyReferenceError.GarletorAssemblyVersionNewer)
				{
					return 3;
				}
				else if (reference.ValidationError == GarletorAssemblyReferenceError.GarletorAssemblyVersionOlder)
				{
					return 2;
				}
				else if (reference.ValidationError == GarletorAssemblyReferenceError.GarletorAssemblyNotPublic)
				{
					return 1;
				}
				return 0;
			}
		}

		/// <summary>
		/// Both icons are created in Init as 32 by 32 bitmaps and are shared by the picture box and
		/// the Error cells of every row.
		/// </summary>
		private Image _errorIcon;
		private Image _warningIcon;

		/// <summary>
		/// Set by Init and only bound to the grid in OnLoad, so Init must be called before the
		/// dialog is shown.
		/// </summary>
		private List<InvalidGarletorAssemblyReference> _invalidGarletorAssemblyReferences;

		public InvalidGarletorAssemblyReferenceDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The checks run in a fixed precedence, and the first match returns: not public, then
		/// older, then newer. For example, a list with one older and one newer reference gets the
		/// older-version message, the error icon and Ok only. If no kind matches, the controls keep
		/// their designer values.
		/// </summary>
		public void Init(string thirdPartyPlugin, List<InvalidGarletorAssemblyReference> invalidGarletorAssemblyReferences)
		{
			_invalidGarletorAssemblyReferences = invalidGarletorAssemblyReferences;

			// Initialize icons
			_errorIcon = IconUtil.IconToBitmap(SystemIcons.Error, 32, 32);
			_warningIcon = IconUtil.IconToBitmap(SystemIcons.Warning, 32, 32);

			// Init grid
			_grid.InitializeRow += _grid_InitializeRow;

			// Update the controls depending on the error types that are present in the error list.
			if (_invalidGarletorAssemblyReferences.Count(x => x.ValidationError == GarletorAssemblyReferenceError.GarletorAssemblyNotPublic) > 0)
			{
				var message = string.Format(StringResources.InvalidGarletorAssemblyReferenceDialog_Message_GarletorAssemblyNotPublic, thirdPartyPlugin);
				UpdateControls(message, null, _errorIcon, Buttons.Ok);
				return;
			}

			if (_invalidGarletorAssemblyReferences.Count(x => x.ValidationError == GarletorAssemblyReferenceError.GarletorAssemblyVersionOlder) > 0)
			{
				var message = string.Format(StringResources.InvalidGarletorAssemblyReferenceDialog_Message_OlderApiVersionInstalled, thirdPartyPlugin);
				UpdateControls(message, null, _errorIcon, Buttons.Ok);
				return;
			}
			if (_invalidGarletorAssemblyReferences.Count(x => x.ValidationError == GarletorAssemblyReferenceError.GarletorAssemblyVersionNewer) > 0)
			{
				var message = string.Format(StringResources.InvalidGarletorAssemblyReferenceDialog_Message_NewerApiVersionInstalled, thirdPartyPlugin);
				UpdateControls(message, StringResources.InvalidGarletorAssemblyReferenceDialog_Question_NewerApiVersionInstalled, _warningIcon, Buttons.OKCancel);
				return;
			}
		}

		/// <summary>
		/// An empty or null question hides the label instead of clearing it, and nothing here makes
		/// it visible again; only the newer-version case passes a question.
		/// </summary>
		private void UpdateControls(string message, string question, Image image, Buttons buttonConfig)
		{
			_pictureBox.Image = image;
			_messageLabel.Text = message;

			if (!string.IsNullOrEmpty(question))
			{	
				_questionLabel.Text = question;
			} 
			else
			{
				_questionLabel.Visible = false;
			}

			_buttonPanel.Buttons = buttonConfig;
		}

		/// <summary>
		/// Rows without a bound reference are left untouched; the Name cell's tooltip carries the
		/// full assembly name.
		/// </summary>
		private void _grid_InitializeRow(object sender, InitializeRowEventArgs e)
		{
			var reference = (InvalidGarletorAssemblyReference) e.Row.ListObject;
			if (reference == null)
			{
				return;
			}
			e.Row.Cells["Name"].Value = reference.AssemblyReference.Name;
			e.Row.Cells["Name"].ToolTipText = reference.AssemblyReference.FullName;
			e.Row.Cells["Version"].Value = reference.AssemblyReference.Version.ToString();
			e.Row.Cells["Error"].Value = GetValidationErrorInfo(reference.ValidationError);
			e.Row.Cells["Error"].Appearance.Image = GetValidationErrorImage(reference.ValidationError);
		}

		/// <summary>
		/// Only a newer version gets the warning icon; older, not public and any other value get
		/// the error icon.
		/// </summary>
		private Image GetValidationErrorImage(GarletorAssemblyReferenceError validationError)
		{
			Image image;
			if (validationError == GarletorAssemblyReferenceError.GarletorAssemblyVersionOlder)
			{
				image = _errorIcon;
			}
			else if (validationError == GarletorAssemblyReferenceError.GarletorAssemblyVersionNewer)
			{
				image = _warningIcon;
			}
			else
			{
				image = _errorIcon;
			}
			return image;
		}

		/// <summary>
		/// Any value other than older or newer, not-public included, gets the not-public text.
		/// </summary>
		private string GetValidationErrorInfo(GarletorAssemblyReferenceError validationError)
		{
			string errorInfo;
			if (validationError == GarletorAssemblyReferenceError.GarletorAssemblyVersionOlder)
			{
				errorInfo = StringResources.InvalidGarletorAssemblyReferenceDialog_Error_OlderVersionInstalled;
			}
			else if (validationError == GarletorAssemblyReferenceError.GarletorAssemblyVersionNewer)
			{
				errorInfo = StringResources.InvalidGarletorAssemblyReferenceDialog_Error_NewerVersionInstalled;
			}
			else
			{
				errorInfo = StringResources.InvalidGarletorAssemblyReferenceDialog_Error_GarletorAssemblyNotPublic;
			}
			return errorInfo;
		}

		/// <summary>
		/// The band's columns come from InitializeComponent, so captions and the comparer can be
		/// set before the list is bound, and the bound rows then sort with the comparer.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			SetHeaderCaptions();
			SetSortComparers();
			_grid.SetDataBinding(_invalidGarletorAssemblyReferences, null, true, true);
		}

		private void SetHeaderCaptions()
		{
			UltraGridBand band = _grid.DisplayLayout.Bands[0];
			SetColumnCaption(band, "Name", StringResources.InvalidGarletorAssemblyReferenceDialog_AssemblyNameHeaderCaption);
			SetColumnCaption(band, "Version", StringResources.InvalidGarletorAssemblyReferenceDialog_VersionHeaderCaption);
			SetColumnCaption(band, "Error", StringResources.InvalidGarletorAssemblyReferenceDialog_ValidationErrorHeaderCaption);
		}

		private void SetSortComparers()
		{
			UltraGridBand band = _grid.DisplayLayout.Bands[0];
			band.Columns["Error"].SortComparer = new ValidationErrorSortComparer();
		}

		/// <summary>
		/// Keys for which the lookup yields no column are skipped rather than failing.
		/// </summary>
		private static void SetColumnCaption(UltraGridBand band, string columnKey, string caption)
		{
			UltraGridColumn column = band.Columns[columnKey];
			if (column != null)
			{
				column.Header.Caption = caption;
			}
		}

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InvalidGarletorAssemblyReferenceDialog));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Name", 0);
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Version", 1);
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Error", 2, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            _tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            _grid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            _messageLabel = new System.Windows.Forms.Label();
            _pictureBox = new System.Windows.Forms.PictureBox();
            _buttonPanel = new ButtonPanel();
            _questionLabel = new System.Windows.Forms.Label();
            _tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(_tableLayoutPanel, "_tableLayoutPanel");
            _tableLayoutPanel.Controls.Add(_grid, 1, 2);
            _tableLayoutPanel.Controls.Add(_messageLabel, 1, 0);
            _tableLayoutPanel.Controls.Add(_pictureBox, 0, 0);
            _tableLayoutPanel.Controls.Add(_buttonPanel, 0, 3);
            _tableLayoutPanel.Controls.Add(_questionLabel, 1, 1);
            _tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _grid
            // 
            resources.ApplyResources(_grid, "_grid");
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            _grid.DisplayLayout.Appearance = appearance1;
            _grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            resources.ApplyResources(appearance2, "appearance2");
            ultraGridColumn1.Header.Appearance = appearance2;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Width = 265;
            resources.ApplyResources(appearance3, "appearance3");
            ultraGridColumn2.CellAppearance = appearance3;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Width = 78;
            resources.ApplyResources(appearance4, "appearance4");
            ultraGridColumn3.Header.Appearance = appearance4;
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3});
            _grid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            _grid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            _grid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance5.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance5.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance5.BorderColor = System.Drawing.SystemColors.Window;
            _grid.DisplayLayout.GroupByBox.Appearance = appearance5;
            appearance6.ForeColor = System.Drawing.SystemColors.GrayText;
            _grid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance6;
            _grid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance7.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance7.BackColor2 = System.Drawing.SystemColors.Control;
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance7.ForeColor = System.Drawing.SystemColors.GrayText;
            _grid.DisplayLayout.GroupByBox.PromptAppearance = appearance7;
            _grid.DisplayLayout.MaxColScrollRegions = 1;
            _grid.DisplayLayout.MaxRowScrollRegions = 1;
            _grid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            _grid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            _grid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            _grid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            _grid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance8.BackColor = System.Drawing.SystemColors.Window;
            _grid.DisplayLayout.Override.CardAreaAppearance = appearance8;
            appearance9.BorderColor = System.Drawing.Color.Silver;
            appearance9.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            _grid.DisplayLayout.Override.CellAppearance = appearance9;
            _grid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            _grid.DisplayLayout.Override.CellPadding = 0;
            _grid.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            appearance10.BackColor = System.Drawing.SystemColors.Control;
            appearance10.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance10.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance10.BorderColor = System.Drawing.SystemColors.Window;
            _grid.DisplayLayout.Override.GroupByRowAppearance = appearance10;
            _grid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            _grid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            _grid.DisplayLayout.Override.RowAppearance = appearance11;
            _grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            _grid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            _grid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            _grid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            _grid.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            _grid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            _grid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            _grid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            _grid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            _grid.Name = "_grid";
            // 
            // _messageLabel
            // 
            resources.ApplyResources(_messageLabel, "_messageLabel");
            _messageLabel.Name = "_messageLabel";
            // 
            // _pictureBox
            // 
            resources.ApplyResources(_pictureBox, "_pictureBox");
            _pictureBox.Name = "_pictureBox";
            _tableLayoutPanel.SetRowSpan(_pictureBox, 2);
            _pictureBox.TabStop = false;
            // 
            // _buttonPanel
            // 
            resources.ApplyResources(_buttonPanel, "_buttonPanel");
            _buttonPanel.ButtonHeight = 23;
            _buttonPanel.ButtonMargin = 8;
            _buttonPanel.ButtonRightMargin = 8;
            _buttonPanel.Buttons = Garletor.Platform.Interfaces.UI.Buttons.Ok;
            _buttonPanel.ButtonTopMargin = 8;
            _buttonPanel.ButtonWidth = 75;
            _tableLayoutPanel.SetColumnSpan(_buttonPanel, 2);
            _buttonPanel.Name = "_buttonPanel";
            // 
            // _questionLabel
            // 
            resources.ApplyResources(_questionLabel, "_questionLabel");
            _questionLabel.Name = "_questionLabel";
            // 
            // InvalidGarletorAssemblyReferenceDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ControlBox = false;
            Controls.Add(_tableLayoutPanel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "InvalidGarletorAssemblyReferenceDialog";
            TopMost = true;
            _tableLayoutPanel.ResumeLayout(false);
            _tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(_grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_pictureBox)).EndInit();
            this.ResumeLayout(false);

		}

		/// <summary>
		/// The interface call is forwarded to Form.ShowDialog, so callers holding only the
		/// interface get the modal result.
		/// </summary>
		DialogResult IInvalidGarletorAssemblyReferenceDialog.ShowDialog(IWin32Window owner)
		{
			return ShowDialog(owner);
		}
		#endregion

		private IContainer components;
		private TableLayoutPanel _tableLayoutPanel;
		private UltraGrid _grid;
		private Label _messageLabel;
		private PictureBox _pictureBox;
		private ButtonPanel _buttonPanel;
		private Label _questionLabel;
	}
}
