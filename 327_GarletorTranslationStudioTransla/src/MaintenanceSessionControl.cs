using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
	/// <summary>
	/// The grid of a maintenance session: the page's units, one a row (source and target text), editable in place
	/// unless the memory is read-only. Edited rows show in bold, rows marked for deletion struck through, until the
	/// session's changes are committed or discarded. Selecting rows selects them in the session.
	/// </summary>
	internal class MaintenanceSessionControl : UserControl, IInternalUIControl
	{
		private readonly MaintenanceSession _session;
		private readonly DataGridView _grid;
		private readonly Font _editedFont;
		private readonly Font _deletedFont;
		private bool _showingPage;

		public MaintenanceSessionControl(MaintenanceSession session)
		{
			_session = session;
			_grid = new DataGridView
			{
				Dock = DockStyle.Fill,
				AllowUserToAddRows = false,
				AllowUserToDeleteRows = false,
				AllowUserToResizeRows = false,
				AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
				SelectionMode = DataGridViewSelectionMode.FullRowSelect,
				MultiSelect = true,
				RowHeadersVisible = false,
				ReadOnly = session.IsReadOnly,
				Name = "TranslationMemoryControl"
			};
			_grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Number", HeaderText = "#", ReadOnly = true, FillWeight = 10 });
			_grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Source", HeaderText = session.TmLanguageDirectionManagementObject.LanguagePair.SourceCulture.DisplayName, FillWeight = 45 });
			_grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Target", HeaderText = session.TmLanguageDirectionManagementObject.LanguagePair.TargetCulture.DisplayName, FillWeight = 45 });
			_editedFont = new Font(_grid.Font, FontStyle.Bold);
			_deletedFont = new Font(_grid.Font, FontStyle.Strikeout);
			_grid.SelectionChanged += Grid_SelectionChanged;
			_grid.CellEndEdit += Grid_CellEndEdit;
			Controls.Add(_grid);
			ShowPage();
		}

		/// <summary>
		/// The grid (what a view part docks and the tests look at).
		/// </summary>
		public DataGridView Grid => _grid;

		/// <summary>
		/// Fills the grid with the session's page as edited.
		/// </summary>
		public void ShowPage()
		{
			_showingPage = true;
			try
			{
				_grid.Rows.Clear();
				int number = 1;
				foreach (TranslationUnit tu in _session.GetActivePageTranslationUnits())
				{
					int row = _grid.Rows.Add(number++, tu.SourceSegment.ToPlain(), tu.TargetSegment.ToPlain());
					if (_session.RowIsMarkedForDeletion(row))
					{
						_grid.Rows[row].DefaultCellStyle.Font = _deletedFont;
						_grid.Rows[row].DefaultCellStyle.ForeColor = Color.Gray;
					}
					else if (_session.RowHasPendingEdit(row))
					{
						_grid.Rows[row].DefaultCellStyle.Font = _editedFont;
					}
				}
				_grid.ClearSelection();
			}
			finally
			{
				_showingPage = false;
			}
		}

		private void Grid_SelectionChanged(object sender, EventArgs e)
		{
			if (_showingPage)
			{
				return;
			}
			int[] rows = _grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();
			if (rows.Length == 1)
			{
				_session.SelectRow(rows[0]);
			}
			else
			{
				_session.SelectRows(rows);
			}
		}

		private void Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			string text = Convert.ToString(_grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value) ?? string.Empty;
			_session.SelectRow(e.RowIndex);
			if (_grid.Columns[e.ColumnIndex].Name == "Source")
			{
				_session.SetActiveTranslationUnitSource(text);
			}
			else if (_grid.Columns[e.ColumnIndex].Name == "Target")
			{
				_session.SetActiveTranslationUnitTarget(text);
			}
			_grid.Rows[e.RowIndex].DefaultCellStyle.Font = _editedFont;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_editedFont.Dispose();
				_deletedFont.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
