/*
 * Provides a settings page where the user views, adds, renames, reorders, retypes and deletes
 * translation quality assessment severities in an Infragistics grid. The in-memory severity list
 * is the source of truth. UpdateGrid rebuilds the grid rows from it, sorted by Order, and tags
 * each row with its Severity object so the click, key and list-select handlers can find the item
 * they act on. Add, rename, move and delete go through UpdateSettings, which rebuilds the grid,
 * restores focus, copies the list into TranslationQualityAssessmentSettings, stores it with
 * TQASettings.SetSettings and refreshes the other initialized pages of the same category.
 * TranslationQualityAssessmentSettings and SettingsPageSite must be set before any of those edits,
 * because UpdateSettings dereferences both.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings.SettingTypes;
using Garletor.TranslationStudio.Common.TranslationQualityAssessment;
using Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.Profiles;
using ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;
using Severity = Garletor.TranslationStudio.Common.TranslationQualityAssessment.Severity;
using AssessmentSeverityConfigurationItem = Garletor.ProjectApi.Settings.SettingTypes.AssessmentSeverityConfigurationItem;
using TranslationQualityAssessmentSettings = Garletor.ProjectApi.Settings.TranslationQualityAssessmentSettings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.SeveritySettings
{
	internal class SeveritySettingsPageControl : UserControl
	{
		/// <summary>
		/// Key of the Type column's drop-down list in the layout's value lists;
		/// grid_InitializeLayout checks it so the list is created only once.
		/// </summary>
		private const string SeverityValueListName = "SeverityValueList";

		private IContainer components;
		private Panel groupBox;
		private TableLayoutPanel tableLayoutPanel;
		private Label label;
		protected UltraGrid grid;
		protected UltraDataSource gridDataSource;
		private ImageList buttons;

		/// <summary>
		/// The grid row Tags point at these same objects, so handlers that change Name, Order or
		/// Type on a Tag change the list items directly. Display order comes from each item's
		/// Order, not from its position in the list.
		/// </summary>
		private List<Garletor.TranslationStudio.Common.TranslationQualityAssessment.Severity> _severities = new List<Garletor.TranslationStudio.Common.TranslationQualityAssessment.Severity>();
		public List<Garletor.TranslationStudio.Common.TranslationQualityAssessment.Severity> Severities
		{
			get
			{
				return _severities;
			}
			// Stores the given list reference and rebuilds the grid. The old selected row index is
			// kept only if the new grid still has that many rows.
			set
			{
				_severities = value;
				UpdateGrid(GetSelectedRowIndex());
			}
		}

		/// <summary>
		/// Highest Order in the list; GetNewSeverity appends at _maxOrder + 1. UpdateGrid
		/// recomputes it only while the list has items.
		/// </summary>
		private int _maxOrder;

		public Garletor.ProjectApi.Settings.TranslationQualityAssessmentSettings TranslationQualityAssessmentSettings { get; set; }

		public ISettingsPageSite SettingsPageSite { get; set; }

		public SeveritySettingsPageControl()
		{
			InitializeComponent();
			grid.InitializeTemplateAddRow += grid_InitializeTemplateAddRow;
			grid.InitializeLayout += grid_InitializeLayout;
			grid.ClickCell += grid_ClickCell;
			grid.DoubleClickRow += grid_DoubleClickRow;
			grid.KeyDown += grid_KeyDown;
			grid.GotFocus += grid_GotFocus;
			grid.CellListSelect += Grid_CellListSelect;
			grid.DataSource = gridDataSource;
			grid.Dock = DockStyle.Fill;
			// The data columns' keys become the localized header texts. AddSeverityToGrid fills
			// cells by position, so it does not rely on these keys.
			gridDataSource.Band.Columns[0].Key = StringResources.TQASettingsSeverityHeader_Name;
			gridDataSource.Band.Columns[1].Key = StringResources.TQASettingsSeverityHeader_Type;
			// The list is still empty here, so this only clears the rows.
			UpdateGrid(0);
		}

		/// <summary>
		/// For LC projects the grid becomes read-only: there is no add row, no cell updates, and
		/// the click, double-click and key handlers are detached. A null project leaves the grid
		/// editable.
		/// </summary>
		public void SetUiModeForProject(IProject project)
		{
			if (project != null && project.IsLCProject)
			{
                grid.DisplayLayout.Override.AllowAddNew = AllowAddNew.No;
                grid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
                grid.ClickCell -= grid_ClickCell;
                grid.DoubleClickRow -= grid_DoubleClickRow;
                grid.KeyDown -= grid_KeyDown;
            }
		}

		/// <summary>
		/// Keeps at most one severity typed Repetition. If the row is not already Repetition and a
		/// non-empty value is picked, Repetition is first removed from every other severity.
		/// Example: A is Repetition and B is untyped; picking Repetition on B nulls A and sets B.
		/// Picking the empty entry, or picking anything on a row that is already Repetition, sets
		/// that row's Type to null. This handler does not call UpdateSettings, so the change
		/// reaches the settings on the next UpdateSettings call.
		/// </summary>
		private void Grid_CellListSelect(object sender, CellEventArgs e)
		{
			var uiRow = e.Cell.Row.ListObject as UltraDataRow;
			var severity = uiRow?.Tag as Garletor.TranslationStudio.Common.TranslationQualityAssessment.Severity;
			if (severity != null)
			{
				if (severity.Type != TranslationQualityAssessmentSettings.SeverityTypeRepetition &&
				    !string.IsNullOrEmpty(e.Cell.Text))
				{
					foreach (var si in _severities)
					{
						if (si != severity && si?.Type != null &&
						    si.Type == TranslationQualityAssessmentSettings.SeverityTypeRepetition)
						{
							si.Type = null;
						}
					}

					if (e.Cell.Text.Equals(TranslationQualityAssessmentSettings.SeverityTypeRepetition))
				{
					severity.Type = TranslationQualityAssessmentSettings.SeverityTypeRepetition;
				}
				}
				else
				{
					severity.Type = null;
				}

				UpdateGrid(uiRow.Index);
			}
		}

		/// <summary>
		/// The add row's four button cells are disabled and narrowed to 20 px. The row itself is
		/// NoEdit, so a click reaches grid_ClickCell, which opens the add dialog instead of
		/// starting an inline edit.
		/// </summary>
		private void grid_InitializeTemplateAddRow(object sender, InitializeTemplateAddRowEventArgs e)
		{
			Action<UltraGridCell> cellStylesFormatAction = cell =>
			{
				cell.CellDisplayStyle = CellDisplayStyle.FormattedText;
				cell.Activation = Activation.Disabled;

				cell.Column.Width = 20;
				cell.Column.LockedWidth = true;
			};

			CellsCollection cells = e.TemplateAddRow.Cells;

			var headers = new[] { "Up", "Down", "Edit", "Delete" };
			foreach (var header in headers)
			{
				cellStylesFormatAction(cells[header]);
			}

			e.TemplateAddRow.Activation = Activation.NoEdit;
		}

		private void grid_InitializeLayout(object sender, InitializeLayoutEventArgs e)
		{
			e.Layout.Override.ExpansionIndicator = ShowExpansionIndicator.CheckOnExpand;
            grid.DisplayLayout.Override.AllowAddNew = AllowAddNew.FixedAddRowOnTop;
            grid.DisplayLayout.Override.TemplateAddRowSpacingBefore = 0;
            grid.DisplayLayout.Override.TemplateAddRowSpacingAfter = 5;

			// The value list offers an empty entry and Repetition; the empty entry is how a type
			// is cleared.
			if (!e.Layout.ValueLists.Exists(SeverityValueListName))
			{
				var severityListItem = e.Layout.ValueLists.Add(SeverityValueListName);
				severityListItem.ValueListItems.Add(string.Empty);
				severityListItem.ValueListItems.Add(TranslationQualityAssessmentSettings.SeverityTypeRepetition);
			}

			// Column 1 is Type, by band position.
			e.Layout.Bands[0].Columns[1].Style = ColumnStyle.DropDownList;
			e.Layout.Bands[0].Columns[1].ValueList = e.Layout.ValueLists[SeverityValueListName];
		}

		private void grid_ClickCell(object sender, ClickCellEventArgs e)
		{
			var row = e.Cell.Row.ListObject as UltraDataRow;
			if (row == null)
			{
				return;
			}

			// Rows built by AddSeverityToGrid always carry a Tag, so a row without one is treated
			// as the add row.
			if (row.Tag == null)
			{
				HandleAddSeverity();
			}
			else
			{
				string ultraGridColumnKey = e.Cell.Column.Key;
				// Clicks on the Name and Type cells match no case and do nothing here.
				switch (ultraGridColumnKey)
				{
					case "Edit":
						HandleEdit(row);
						break;
					case "Delete":
						HandleDelete(row);
						break;
					case "Up":
						HandleMoveUp(row);
						break;
					case "Down":
						HandleMoveDown(row);
						break;
				}
			}
		}

		private void grid_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
		{
			var row = e.Row.ListObject as UltraDataRow;
			if (row == null)
			{
				return;
			}

			HandleEdit(row);
		}

		/// <summary>
		/// Enter or F2 adds or edits, Delete or Backspace deletes real rows only, and Alt+Up or
		/// Alt+Down reorders.
		/// </summary>
		private void grid_KeyDown(object sender, KeyEventArgs e)
		{
			var row = grid.ActiveRow?.ListObject as UltraDataRow;
			if (row == null)
				return;

			switch (e.KeyCode)
			{
				case Keys.Enter:
				case Keys.F2:
					if (row.Tag == null)
					{
						HandleAddSeverity();
					}
					else
					{
						HandleEdit(row);
					}

					break;
				case Keys.Delete:
				case Keys.Back:
					if (row.Tag != null)
					{
						HandleDelete(row);
					}
					break;
				case Keys.Up:
					if (e.Alt)
					{
						HandleMoveUp(row);
					}
					break;
				case Keys.Down:
					if (e.Alt)
					{
						HandleMoveDown(row);
					}
					break;
			}
		}

		private void grid_GotFocus(object sender, EventArgs e)
		{
			// When the list is empty, the add row is activated so that Enter or F2 starts an add.
			if (gridDataSource.Rows.Count == 0)
			{
				grid.Rows.TemplateAddRow?.Activate();
			}
		}

		private void HandleAddSeverity()
		{
			var newSeverity = GetNewSeverity();
			if (newSeverity != null)
			{
				_severities.Add(newSeverity);
			}

			// This runs even when the dialog was cancelled; with a null severity it saves the
			// unchanged list and focuses the last row.
			UpdateSettings(newSeverity);
		}

		private void HandleEdit(UltraDataRow row)
		{
			if (!(row.Tag is Garletor.TranslationStudio.Common.TranslationQualityAssessment.Severity))
			{
				return;
			}

			var currentSeverity = (Garletor.TranslationStudio.Common.TranslationQualityAssessment.Severity)row.Tag;
			Point location = GetInlineEditLocation();

			// Names of the other severities, matched by Id and lowercased, are passed to the
			// dialog so it can reject duplicates while allowing the current name.
			var existingNames = _severities.Where(si => si.Id != currentSeverity.Id).Select(si => si.Name.ToLowerInvariant()).ToList();
			SeverityEditForm severityEditForm = new SeverityEditForm { SeverityName = currentSeverity.Name, Location = location, ExistingNames = existingNames };
			if (severityEditForm.ShowDialog() == DialogResult.OK)
			{
				currentSeverity.Name = severityEditForm.SeverityName;
				UpdateSettings(currentSeverity);
			}
		}

		/// <summary>
		/// Places the dialog near the active row, offset 30 px right and 20 px down. Example:
		/// control at (100,200), grid at (10,30), row at (0,25) gives (140,275). This needs an
		/// active row, because ActiveRow is dereferenced.
		/// </summary>
		private Point GetInlineEditLocation()
		{
            Rectangle activeRowRectangle = grid.DisplayLayout.ActiveRow.GetUIElement().RectInsideBorders;
			Point activeRowPoint = activeRowRectangle.Location;
			Point userControlLocation = PointToScreen(Location);
			return new Point
			{
				X = userControlLocation.X + grid.Location.X + activeRowPoint.X + 30,
				Y = userControlLocation.Y + grid.Location.Y + activeRowPoint.Y + 20
			};
		}

		private void HandleMoveUp(UltraDataRow row)
		{
			if (!(row.Tag is Garletor.TranslationStudio.Common.TranslationQualityAssessment.Severity))
			{
				return;
			}

			var currentSeverity = (Garletor.TranslationStudio.Common.TranslationQualityAssessment.Severity)row.Tag;

			// Orders need not be consecutive; the nearest smaller Order is the neighbour. Example:
			// with orders 1, 3 and 7, moving 7 up swaps it with 3. The top item has nothing above
			// it and is left as is. Items sharing an Order are never swapped with each other.
			var severitiesAboveTheCurrentIndex = _severities.Where(si => si.Order < currentSeverity.Order);

			Garletor.TranslationStudio.Common.TranslationQualityAssessment.Severity[] above = severitiesAboveTheCurrentIndex as Garletor.TranslationStudio.Common.TranslationQualityAssessment.Severity[] ?? severitiesAboveTheCurrentIndex.ToArray();
			if (above.Any())
			{
				var aboveOrder = above.Max(si => si.Order);
				var aboveSeverity = above.First(si => si.Order == aboveOrder);
				var tempOrder = currentSeverity.Order;
				currentSeverity.Order = aboveSeverity.Order;
				aboveSeverity.Order = tempOrder;
				UpdateSettings(currentSeverity);
			}
		}

		private void HandleMoveDown(UltraDataRow row)
		{
			if (!(row.Tag is Garletor.TranslationStudio.Common.TranslationQualityAssessment.Severity))
			{
				return;
			}

			var currentSeverity = (Garletor.TranslationStudio.Common.TranslationQualityAssessment.Severity)row.Tag;

			// Mirrors HandleMoveUp using the nearest greater Order; the bottom item is left
			// unchanged.
			var severitiesBelowTheCurrentIndex = _severities.Where(si => si.Order > currentSeverity.Order);

			Garletor.TranslationStudio.Common.TranslationQualityAssessment.Severity[] below = severitiesBelowTheCurrentIndex as Garletor.TranslationStudio.Common.TranslationQualityAssessment.Severity[] ?? severitiesBelowTheCurrentIndex.ToArray();
			if (below.Any())
			{
				var nextOrder = below.Min(si => si.Order);
				var nextSeverity = below.First(si => si.Order == nextOrder);
				var tempOrder = currentSeverity.Order;
				currentSeverity.Order = nextSeverity.Order;
				nextSeverity.Order = tempOrder;
				UpdateSettings(currentSeverity);
			}
		}

		private void HandleDelete(UltraDataRow row)
		{
			Garletor.TranslationStudio.Common.TranslationQualityAssessment.Severity severity = row?.Tag as Garletor.TranslationStudio.Common.TranslationQualityAssessment.Severity;
			// Repetition-typed severities cannot be deleted; UpdateGrid also disables their Delete
			// cell. Any answer other than Yes cancels the delete.
			if (severity != null && severity.Type != TranslationQualityAssessmentSettings.SeverityTypeRepetition)
			{
				if (GlobalServices.MessageService.AskYesNoQuestion(StringResources.SeveritySettingsPageControl_DeleteSeverityQuestion) !=
				    Garletor.Platform.Interfaces.UI.Buttons.Yes)
				{
					return;
				}

				_severities.Remove(severity);
				// A null severity makes SetFocus select the last row.
				UpdateSettings();
			}
		}

		/// <summary>
		/// Replaces the settings' severity list completely. OrderInList takes Order unchanged,
		/// without renumbering, so 1, 3, 7 is saved as 1, 3, 7.
		/// </summary>
		private void BuildSettingsBundleInfoFromList()
		{
			IList<AssessmentSeverityConfigurationItem> severities = new List<AssessmentSeverityConfigurationItem>();
			foreach (var severity in Severities)
			{
				var severityItem = new AssessmentSeverityConfigurationItem
				{
					Id = severity.Id,
					Name = severity.Name,
					Type = severity.Type,
					OrderInList = severity.Order,
				};
				severities.Add(severityItem);
			}
			TranslationQualityAssessmentSettings.Severities.Clear();
			TranslationQualityAssessmentSettings.Severities.AddRange(severities);
		}

		/// <summary>
		/// A null severity selects the last row if there is one. Otherwise the row whose Tag is
		/// that same object, compared by reference, becomes active.
		/// </summary>
		private void SetFocus(Garletor.TranslationStudio.Common.TranslationQualityAssessment.Severity severity)
		{
			Action<UltraGridRow> markActiveRow = row =>
			{
				grid.Selected.Rows.Clear();
				grid.ActiveRow = row;
			};

			if (severity == null)
			{
				if (grid.Rows.Any())
				{
					var lastRow = grid.Rows[grid.Rows.Count - 1];
					markActiveRow(lastRow);
				}

				return;
			}

			foreach (var child in grid.Rows)
			{
				if (child.ListObject is UltraDataRow)
				{
					var row = (UltraDataRow)child.ListObject;
					if ((Garletor.TranslationStudio.Common.TranslationQualityAssessment.Severity)row.Tag == severity)
					{
						markActiveRow(child);
						return;
					}
				}
			}
		}

		/// <summary>
		/// The order of steps matters: the grid is rebuilt first so SetFocus can find the row, the
		/// list is then copied and stored, and finally the other pages are refreshed.
		/// </summary>
		private void UpdateSettings(Garletor.TranslationStudio.Common.TranslationQualityAssessment.Severity severity = null)
		{
			UpdateGrid(GetSelectedRowIndex());
			SetFocus(severity);
			BuildSettingsBundleInfoFromList();
			TQASettings.SetSettings(TranslationQualityAssessmentSettings);
			var allPages = new List<ISettingsPageReference>();
			// Sibling pages are collected only when the category is initialized, and only
			// initialized pages are kept. This page is skipped when refreshing.
			if (SettingsPageSite.Category.IsInitialized)
			{
				foreach (ISettingsPageReference page in SettingsPageSite.Category.SettingsPageCategory.SettingsPages)
				{
					if (page.IsInitialized)
					{
						allPages.Add(page);
					}
				}
			}

			foreach (ISettingsPageReference page in allPages)
			{
				if (page != SettingsPageSite.Reference)
				{
					(page.SettingsPage as AbstractSettingsPage)?.Refresh();
				}
			}
		}

		/// <summary>
		/// Returns the index of the first selected row, or 0 when nothing is selected. The index
		/// comes from the grid before the rebuild.
		/// </summary>
		private int GetSelectedRowIndex()
		{
			var selectedRow = (grid.Selected.Rows.Count > 0) ? grid.Selected.Rows[0] : null;

			var selectedIndex = 0;
			if (selectedRow != null)
			{
				selectedIndex = selectedRow.Index;
			}

			return selectedIndex;
		}

		public void UpdateGrid(int selectedIndex)
		{
			gridDataSource.Rows.Clear();
			if (_severities.Any())
			{
				// Rows are added in Order, so grid position matches display order.
				var severities = _severities.OrderBy(si => si.Order).ToList();
				foreach (var severity in severities)
				{
					AddSeverityToGrid(severity);
				}

				grid.Rows.ExpandAll(true);
				UpdateMaxOrder();

				// Cells 2 and 3 are Up and Down by band position, so the first row cannot move up
				// and the last cannot move down. With a single row, both are disabled.
				grid.Rows[0].Cells[2].Activation = Activation.Disabled;
				grid.Rows[grid.Rows.Count - 1].Cells[3].Activation = Activation.Disabled;

				foreach (var gridRow in grid.Rows)
				{
					gridRow.Cells["Up"].ToolTipText = StringResources.SeveritySettingsPageControl_MoveUp;
					gridRow.Cells["Down"].ToolTipText = StringResources.SeveritySettingsPageControl_MoveDown;
					gridRow.Cells["Edit"].ToolTipText = StringResources.SeveritySettingsPageControl_Edit;
					gridRow.Cells["Delete"].ToolTipText = StringResources.SeveritySettingsPageControl_Delete;

					var rowToSet = gridRow.ListObject as UltraDataRow;
					if (rowToSet != null)
					{
						var rowSeverity = rowToSet.Tag as Garletor.TranslationStudio.Common.TranslationQualityAssessment.Severity;
						// Delete is disabled on the Repetition row and explicitly enabled on every
						// other row.
						if (rowSeverity != null &&
						    rowSeverity.Type == TranslationQualityAssessmentSettings.SeverityTypeRepetition)
						{
							gridRow.Cells["Delete"].Activation = Activation.Disabled;
							continue;
						}
					}

					gridRow.Cells["Delete"].Activation = Activation.AllowEdit;
				}
			}


			// The selection is restored only if the old index still exists. Example: with three
			// rows, index 3 selects nothing.
			if (grid.Rows.Count > selectedIndex)
			{
				grid.Rows[selectedIndex].Activate();
				grid.Rows[selectedIndex].Selected = true;
			}
		}

		private void AddSeverityToGrid(Garletor.TranslationStudio.Common.TranslationQualityAssessment.Severity item)
		{
			// The Tag is set before binding notifications resume, so the grid is told about the
			// row only once it already carries its severity.
			gridDataSource.SuspendBindingNotifications();
			var newRow = gridDataSource.Rows.Add(new object[] { item.Name, item.Type });
			newRow.Tag = item;
			gridDataSource.ResumeBindingNotifications(true);
		}

		/// <summary>
		/// Opens the dialog with an empty name and checks it against all current names, lowercased.
		/// It returns null on cancel. A new severity gets a fresh Guid, the next Order and no Type.
		/// </summary>
		private Garletor.TranslationStudio.Common.TranslationQualityAssessment.Severity GetNewSeverity()
		{
			int newOrder = _maxOrder + 1;

			Point location = GetInlineEditLocation();

			var existingNames = _severities.Select(si => si.Name.ToLowerInvariant()).ToList();

			SeverityEditForm severityEditForm = new SeverityEditForm { SeverityName = string.Empty, Location = location, ExistingNames = existingNames };
			if (severityEditForm.ShowDialog() == DialogResult.OK)
			{
				var goodGuid = Guid.NewGuid();
				return new Garletor.TranslationStudio.Common.TranslationQualityAssessment.Severity
				{
					Id = goodGuid,
					Name = severityEditForm.SeverityName,
					Order = newOrder
				};
			}

			return null;
		}

		private void UpdateMaxOrder()
		{
			// Example: orders 1, 2 and 5 give 5, so the next new severity gets 6; an empty list
			// gives 0, so the first one gets 1.
			_maxOrder = _severities.Any() ? _severities.Max(s => s.Order) : 0;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: bound Name and Type columns followed by four unbound button columns,
		/// Up, Down, Edit and Delete, at visible positions 2–5. Their images are looked up by key
		/// in the buttons image list.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			Infragistics.Win.Appearance gridAppearance = new Infragistics.Win.Appearance();
			UltraGridBand band = new UltraGridBand("Band 0", -1);
			UltraGridColumn nameColumn = new UltraGridColumn("Name");
			UltraGridColumn typeColumn = new UltraGridColumn("Type");
			Infragistics.Win.Appearance nameHeaderAppearance = new Infragistics.Win.Appearance();
			UltraGridColumn upColumn = new UltraGridColumn("Up", 0);
			Infragistics.Win.Appearance upCellAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance upButtonAppearance = new Infragistics.Win.Appearance();
			UltraGridColumn downColumn = new UltraGridColumn("Down", 1);
			Infragistics.Win.Appearance downCellAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance downButtonAppearance = new Infragistics.Win.Appearance();
			UltraGridColumn editColumn = new UltraGridColumn("Edit", 2);
			Infragistics.Win.Appearance editCellAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance editButtonAppearance = new Infragistics.Win.Appearance();
			UltraGridColumn deleteColumn = new UltraGridColumn("Delete", 3);
			Infragistics.Win.Appearance deleteCellAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance bandTemplateAddRowAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance groupByBoxAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance groupByBoxBandLabelAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance groupByBoxPromptAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance cardAreaAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance cellAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance groupByRowAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance rowAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance templateAddRowAppearance = new Infragistics.Win.Appearance();
			UltraDataColumn nameDataColumn = new UltraDataColumn("Name");
			UltraDataColumn typeDataColumn = new UltraDataColumn("Type");
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SeveritySettingsPageControl));
			grid = new UltraGrid();
			gridDataSource = new UltraDataSource(components);
			buttons = new ImageList(components);
			groupBox = new Panel();
			tableLayoutPanel = new TableLayoutPanel();
			label = new Label();
			((ISupportInitialize)grid).BeginInit();
			((ISupportInitialize)gridDataSource).BeginInit();
			groupBox.SuspendLayout();
			tableLayoutPanel.SuspendLayout();
			SuspendLayout();
			// 
			// grid
			// 
			tableLayoutPanel.SetColumnSpan(grid, 3);
			grid.DataSource = gridDataSource;
			gridAppearance.BackColor = SystemColors.Window;
			gridAppearance.BorderColor = SystemColors.InactiveCaption;
			grid.DisplayLayout.Appearance = gridAppearance;
			grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
			band.CardSettings.AllowSizing = false;
			resources.ApplyResources(nameHeaderAppearance, "appearance2");
			nameColumn.Header.Appearance = nameHeaderAppearance;
			nameColumn.Header.VisiblePosition = 0;
			nameColumn.SortIndicator = SortIndicator.Disabled;
			nameColumn.Width = 230;
			typeColumn.Header.VisiblePosition = 1;
			typeColumn.SortIndicator = SortIndicator.Disabled;
			typeColumn.Width = 60;
			upColumn.AutoSizeMode = ColumnAutoSizeMode.None;
			upColumn.ButtonDisplayStyle = ButtonDisplayStyle.Always;
			upCellAppearance.Image = "arrow_up.ico";
			upColumn.CellAppearance = upCellAppearance;
			upButtonAppearance.Image = "arrow_up.ico";
			upColumn.CellButtonAppearance = upButtonAppearance;
			resources.ApplyResources(upColumn.Header, "ultraGridColumn2.Header");
			upColumn.Header.VisiblePosition = 2;
			upColumn.LockedWidth = true;
			upColumn.SortIndicator = SortIndicator.Disabled;
			upColumn.Style = ColumnStyle.Edit;
			upColumn.Width = 30;
			upColumn.ForceApplyResources = "Header";
			downColumn.AutoSizeMode = ColumnAutoSizeMode.None;
			downColumn.ButtonDisplayStyle = ButtonDisplayStyle.Always;
			downCellAppearance.Image = "arrow_down.ico";
			downColumn.CellAppearance = downCellAppearance;
			downButtonAppearance.Image = "arrow_down.ico";
			downColumn.CellButtonAppearance = downButtonAppearance;
			resources.ApplyResources(downColumn.Header, "ultraGridColumn3.Header");
			downColumn.Header.VisiblePosition = 3;
			downColumn.LockedWidth = true;
			downColumn.SortIndicator = SortIndicator.Disabled;
			downColumn.Style = ColumnStyle.Edit;
			downColumn.Width = 30;
			downColumn.ForceApplyResources = "Header";
			editColumn.AutoSizeMode = ColumnAutoSizeMode.None;
			editColumn.ButtonDisplayStyle = ButtonDisplayStyle.Always;
			editCellAppearance.Image = "pencil.ico";
			editColumn.CellAppearance = editCellAppearance;
			editButtonAppearance.Image = "pencil.ico";
			editColumn.CellButtonAppearance = editButtonAppearance;
			resources.ApplyResources(editColumn.Header, "ultraGridColumn10.Header");
			editColumn.Header.VisiblePosition = 4;
			editColumn.LockedWidth = true;
			editColumn.SortIndicator = SortIndicator.Disabled;
			editColumn.Style = ColumnStyle.Edit;
			editColumn.Width = 30;
			editColumn.ForceApplyResources = "Header";
			deleteColumn.AutoSizeMode = ColumnAutoSizeMode.None;
			deleteCellAppearance.Image = "delete.ico";
			deleteColumn.CellAppearance = deleteCellAppearance;
			resources.ApplyResources(deleteColumn.Header, "ultraGridColumn11.Header");
			deleteColumn.Header.VisiblePosition = 5;
			deleteColumn.LockedWidth = true;
			deleteColumn.SortIndicator = SortIndicator.Disabled;
			deleteColumn.Style = ColumnStyle.Edit;
			deleteColumn.Width = 30;
			deleteColumn.ForceApplyResources = "Header";
			band.Columns.AddRange(new object[] { nameColumn, typeColumn, upColumn, downColumn, editColumn, deleteColumn });
			band.GroupHeadersVisible = false;
			band.Indentation = 0;
			band.IndentationGroupByRow = 0;
			band.IndentationGroupByRowExpansionIndicator = 0;
			bandTemplateAddRowAppearance.BackColor = Color.FromArgb(203, 243, 230);
			band.Override.TemplateAddRowAppearance = bandTemplateAddRowAppearance;
			band.Override.TemplateAddRowPrompt = resources.GetString("resource.TemplateAddRowPrompt");
			grid.DisplayLayout.BandsSerializer.Add(band);
			grid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			grid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			grid.DisplayLayout.ColumnChooserEnabled = Infragistics.Win.DefaultableBoolean.False;
			groupByBoxAppearance.BackColor = SystemColors.ActiveBorder;
			groupByBoxAppearance.BackColor2 = SystemColors.ControlDark;
			groupByBoxAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			groupByBoxAppearance.BorderColor = SystemColors.Window;
			grid.DisplayLayout.GroupByBox.Appearance = groupByBoxAppearance;
			groupByBoxBandLabelAppearance.ForeColor = SystemColors.GrayText;
			grid.DisplayLayout.GroupByBox.BandLabelAppearance = groupByBoxBandLabelAppearance;
			grid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			grid.DisplayLayout.GroupByBox.Hidden = true;
			groupByBoxPromptAppearance.BackColor = SystemColors.ControlLightLight;
			groupByBoxPromptAppearance.BackColor2 = SystemColors.Control;
			groupByBoxPromptAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			groupByBoxPromptAppearance.ForeColor = SystemColors.GrayText;
			grid.DisplayLayout.GroupByBox.PromptAppearance = groupByBoxPromptAppearance;
			grid.DisplayLayout.MaxColScrollRegions = 1;
			grid.DisplayLayout.MaxRowScrollRegions = 1;
			grid.DisplayLayout.Override.AllowColMoving = AllowColMoving.WithinBand;
			grid.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.WithinBand;
			grid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			grid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			cardAreaAppearance.BackColor = SystemColors.Window;
			grid.DisplayLayout.Override.CardAreaAppearance = cardAreaAppearance;
			cellAppearance.BorderColor = Color.Silver;
			cellAppearance.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			grid.DisplayLayout.Override.CellAppearance = cellAppearance;
			grid.DisplayLayout.Override.CellClickAction = CellClickAction.EditAndSelectText;
			grid.DisplayLayout.Override.CellPadding = 0;
			grid.DisplayLayout.Override.FixedRowSortOrder = FixedRowSortOrder.Sorted;
			groupByRowAppearance.BackColor = SystemColors.Control;
			groupByRowAppearance.BackColor2 = SystemColors.ControlDark;
			groupByRowAppearance.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			groupByRowAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			groupByRowAppearance.BorderColor = SystemColors.Window;
			grid.DisplayLayout.Override.GroupByRowAppearance = groupByRowAppearance;
			grid.DisplayLayout.Override.GroupByRowInitialExpansionState = GroupByRowInitialExpansionState.Expanded;
			grid.DisplayLayout.Override.HeaderPlacement = HeaderPlacement.FixedOnTop;
			rowAppearance.BackColor = SystemColors.Window;
			rowAppearance.BorderColor = Color.Silver;
			grid.DisplayLayout.Override.RowAppearance = rowAppearance;
			grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			grid.DisplayLayout.Override.SelectTypeCell = SelectType.Single;
			grid.DisplayLayout.Override.SelectTypeCol = SelectType.None;
			grid.DisplayLayout.Override.SelectTypeRow = SelectType.Single;
			templateAddRowAppearance.BackColor = SystemColors.ControlLight;
			grid.DisplayLayout.Override.TemplateAddRowAppearance = templateAddRowAppearance;
			grid.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
			grid.DisplayLayout.ScrollStyle = ScrollStyle.Immediate;
			grid.DisplayLayout.ViewStyle = ViewStyle.SingleBand;
			grid.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
			grid.ImageList = buttons;
			resources.ApplyResources(grid, "grid");
			grid.Name = "grid";
			// 
			// gridDataSource
			// 
			gridDataSource.Band.Columns.AddRange(new object[] { nameDataColumn, typeDataColumn });
			// 
			// buttons
			// 
			buttons.ImageStream = (ImageListStreamer)resources.GetObject("buttons.ImageStream");
			buttons.TransparentColor = Color.Transparent;
			buttons.Images.SetKeyName(0, "pencil.ico");
			buttons.Images.SetKeyName(1, "delete.ico");
			buttons.Images.SetKeyName(2, "arrow_up.ico");
			buttons.Images.SetKeyName(3, "arrow_down.ico");
			// 
			// groupBox
			// 
			groupBox.Controls.Add(tableLayoutPanel);
			resources.ApplyResources(groupBox, "groupBox");
			groupBox.Name = "groupBox";
			groupBox.TabStop = false;
			// 
			// tableLayoutPanel
			// 
			resources.ApplyResources(tableLayoutPanel, "tableLayoutPanel");
			tableLayoutPanel.Controls.Add(label, 0, 0);
			tableLayoutPanel.Controls.Add(grid, 0, 1);
			tableLayoutPanel.Name = "tableLayoutPanel";
			// 
			// label
			// 
			resources.ApplyResources(label, "label");
			tableLayoutPanel.SetColumnSpan(label, 3);
			label.Name = "label";
			// 
			// SeveritySettingsPageControl
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(groupBox);
			Name = "SeveritySettingsPageControl";
			((ISupportInitialize)grid).EndInit();
			((ISupportInitialize)gridDataSource).EndInit();
			groupBox.ResumeLayout(false);
			tableLayoutPanel.ResumeLayout(false);
			tableLayoutPanel.PerformLayout();
			ResumeLayout(false);
		}
	}
}
