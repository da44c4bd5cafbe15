using System;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
	/// <summary>
	/// The maintenance view's field values part: the fields of the active maintenance session's memory, one a row,
	/// with the values the session's active unit has (as edited). A value typed in is the unit's new value of the
	/// field, pending in the session until committed (an empty value takes it off the unit); a value the field's type
	/// can't take is reported and the row shows the unit's value again. Read-only for a read-only memory.
	/// </summary>
	internal class FieldValuesViewPartControl : UserControl, IInternalUIControl
	{
		private readonly IMessageService _messageService;
		private readonly DataGridView _grid;
		private ITranslationMemoryManagementService _service;
		private IMaintenanceSession _session;
		private bool _showing;
		private bool _committing;

		public FieldValuesViewPartControl(IMessageService messageService)
		{
			_messageService = messageService;
			_grid = new DataGridView
			{
				Dock = DockStyle.Fill,
				AllowUserToAddRows = false,
				AllowUserToDeleteRows = false,
				AllowUserToResizeRows = false,
				AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
				RowHeadersVisible = false,
				Name = "FieldValues"
			};
			_grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Field", HeaderText = StringResources.TmmFieldValuesViewPart_Name, ReadOnly = true, FillWeight = 40 });
			_grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Value", HeaderText = string.Empty, FillWeight = 60 });
			_grid.CellEndEdit += Grid_CellEndEdit;
			Controls.Add(_grid);
		}

		/// <summary>
		/// The grid (what the tests look at).
		/// </summary>
		public DataGridView Grid => _grid;

		/// <summary>
		/// Follows the service's active maintenance session from now on.
		/// </summary>
		public void Setup(ITranslationMemoryManagementService service)
		{
			_service = service;
			_service.ActiveMaintenanceSessionChanged += Service_ActiveMaintenanceSessionChanged;
			Follow(_service.ActiveMaintenanceSession);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && _service != null)
			{
				_service.ActiveMaintenanceSessionChanged -= Service_ActiveMaintenanceSessionChanged;
				Follow(null);
			}
			base.Dispose(disposing);
		}

		private void Service_ActiveMaintenanceSessionChanged(object sender, EventArgs e)
		{
			Follow(_service.ActiveMaintenanceSession);
		}

		private void Follow(IMaintenanceSession session)
		{
			if (_session != null)
			{
				_session.ActiveTranslationUnitChanged -= Session_Changed;
				_session.PendingChangeListChanged -= Session_Changed;
			}
			_session = session;
			if (_session != null)
			{
				_session.ActiveTranslationUnitChanged += Session_Changed;
				_session.PendingChangeListChanged += Session_Changed;
			}
			ShowValues();
		}

		private void Session_Changed(IMaintenanceSession session)
		{
			ShowValues();
		}

		/// <summary>
		/// Fills the grid with the memory's fields and the active unit's values.
		/// </summary>
		private void ShowValues()
		{
			if (_committing || _grid.IsCurrentCellInEditMode)
			{
				return;
			}
			_showing = true;
			try
			{
				_grid.Rows.Clear();
				TranslationUnit unit = _session?.ActiveTranslationUnit;
				if (unit == null)
				{
					return;
				}
				foreach (Field field in _session.TmLanguageDirectionManagementObject.TranslationMemory.FieldDefinitions)
				{
					int row = _grid.Rows.Add(field.Name, unit.GetValue(field.Name)?.GetValueString() ?? string.Empty);
					_grid.Rows[row].Tag = field;
				}
				_grid.ReadOnly = _session.IsReadOnly;
				_grid.Columns["Field"].ReadOnly = true;
			}
			finally
			{
				_showing = false;
			}
		}

		private void Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			if (!_showing)
			{
				SetFieldValue(e.RowIndex, Convert.ToString(_grid.Rows[e.RowIndex].Cells["Value"].Value));
			}
		}

		/// <summary>
		/// The value typed in the row's field for the active unit (what ending an edit of the row's value does).
		/// </summary>
		internal void SetFieldValue(int rowIndex, string text)
		{
			TranslationUnit unit = _session?.ActiveTranslationUnit;
			if (unit == null || !(_grid.Rows[rowIndex].Tag is Field field))
			{
				return;
			}
			FieldValue value = null;
			if (!string.IsNullOrWhiteSpace(text))
			{
				try
				{
					value = field.CreateValue();
					value.Parse(text);
				}
				catch (Exception ex)
				{
					_messageService.ShowError(ex.Message);
					BeginInvokeShowValues();
					return;
				}
			}
			var translationUnitId = new TranslationUnitUniqueIdentifier(_session.TmLanguageDirectionManagementObject.TranslationMemory.Uri.AbsoluteUri, unit.ResourceId);
			// The grid shows the value typed already: it is not filled again while the session takes it.
			_committing = true;
			try
			{
				_session.ChangeFieldValue(translationUnitId, (FieldDefinition)field, value);
				_session.RemovePendingIfUnchanged(translationUnitId);
			}
			finally
			{
				_committing = false;
			}
		}

		private void BeginInvokeShowValues()
		{
			if (IsHandleCreated)
			{
				BeginInvoke(new System.Action(ShowValues));
			}
		}
	}
}
