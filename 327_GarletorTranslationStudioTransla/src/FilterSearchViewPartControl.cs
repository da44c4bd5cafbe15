/*
 * Shows the name and expression text of the current filter of the language direction behind the
 * service's active maintenance session, and applies edits to that filter. Setup subscribes to
 * session changes, and each change hands the new session's language direction to Follow, which
 * moves the filter-changed subscription and refreshes the boxes. Apply parses the typed expression
 * against the memory's fields, writes the name and expression into an editable filter, and then
 * runs the apply-filter command on the active session.
 */
using System;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.TranslationMemoryManager.Actions;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
	/// <summary>
	/// The maintenance view's filter part: the name and the expression (as text) of the active maintenance session's
	/// current filter. Apply keeps what was typed in the filter (a user's filter; the built-in ones are read-only) and
	/// searches the session again through it; an expression that doesn't parse for the memory's fields is reported and
	/// neither kept nor applied.
	/// </summary>
	internal class FilterSearchViewPartControl : UserControl, IInternalUIControl
	{
		private readonly IMessageService _messageService;
		private readonly TextBox _nameBox;
		private readonly TextBox _expressionBox;
		private readonly Button _applyButton;
		private ITranslationMemoryManagementService _service;
		/// <summary>
		/// This is the language direction whose CurrentFilterChanged this control is subscribed to,
		/// and Follow keeps this field and that subscription in step.
		/// </summary>
		private ITranslationMemoryLanguageDirectionManagementObject _languageDirection;

		public FilterSearchViewPartControl(IMessageService messageService)
		{
			_messageService = messageService;
			var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 4 };
			table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			table.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
			table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			_nameBox = new TextBox { Dock = DockStyle.Fill, Name = "FilterName" };
			_expressionBox = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical, Name = "FilterExpression" };
			_applyButton = new Button { Text = StringResources.Maintenance_ApplyFilterAction_Text, AutoSize = true, Anchor = AnchorStyles.Right, Name = "ApplyFilter" };
			_applyButton.Click += ApplyButton_Click;
			table.Controls.Add(new Label { Text = StringResources.TM_FilterDropDown_Name, AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
			table.Controls.Add(_nameBox, 1, 0);
			table.Controls.Add(new Label { Text = StringResources.TmmFilterSearchViewPart_Name, AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Top }, 0, 1);
			table.Controls.Add(_expressionBox, 1, 1);
			table.Controls.Add(_applyButton, 1, 2);
			Controls.Add(table);
			// Before Setup no direction is followed, so the boxes start empty and read-only and
			// apply is disabled.
			ShowFilter();
		}

		public TextBox NameBox => _nameBox;

		public TextBox ExpressionBox => _expressionBox;

		public Button ApplyButton => _applyButton;

		/// <summary>
		/// Follows the service's active maintenance session from now on.
		/// </summary>
		public void Setup(ITranslationMemoryManagementService service)
		{
			_service = service;
			_service.ActiveMaintenanceSessionChanged += Service_ActiveMaintenanceSessionChanged;
			Follow(_service.ActiveMaintenanceSession?.TmLanguageDirectionManagementObject);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && _service != null)
			{
				_service.ActiveMaintenanceSessionChanged -= Service_ActiveMaintenanceSessionChanged;
				// Following null drops the last CurrentFilterChanged subscription, so the
				// direction no longer holds or calls this disposed control.
				Follow(null);
			}
			base.Dispose(disposing);
		}

		private void Service_ActiveMaintenanceSessionChanged(object sender, EventArgs e)
		{
			Follow(_service.ActiveMaintenanceSession?.TmLanguageDirectionManagementObject);
		}

		private void Follow(ITranslationMemoryLanguageDirectionManagementObject languageDirection)
		{
			// Unsubscribing from the previous direction first leaves one subscription after a
			// session switch, and following the same direction again just removes and re-adds it.
			if (_languageDirection != null)
			{
				_languageDirection.CurrentFilterChanged -= LanguageDirection_CurrentFilterChanged;
			}
			_languageDirection = languageDirection;
			if (_languageDirection != null)
			{
				_languageDirection.CurrentFilterChanged += LanguageDirection_CurrentFilterChanged;
			}
			ShowFilter();
		}

		private void LanguageDirection_CurrentFilterChanged(object sender, EventArgs e)
		{
			ShowFilter();
		}

		private void ShowFilter()
		{
			INamedTmFilter filter = _languageDirection?.CurrentFilter;
			_nameBox.Text = filter?.Name ?? string.Empty;
			_expressionBox.Text = filter?.Expression?.ToString() ?? string.Empty;
			// A built-in filter is read-only but can still be applied, so apply is enabled for any
			// filter while the boxes are editable only for a user's filter.
			bool editable = filter != null && !filter.IsReadOnly;
			_nameBox.ReadOnly = _expressionBox.ReadOnly = !editable;
			_applyButton.Enabled = filter != null;
		}

		private void ApplyButton_Click(object sender, EventArgs e)
		{
			Apply();
		}

		/// <summary>
		/// What the apply button does.
		/// </summary>
		internal void Apply()
		{
			INamedTmFilter filter = _languageDirection?.CurrentFilter;
			if (filter == null)
			{
				return;
			}
			if (!filter.IsReadOnly)
			{
				FilterExpression expression;
				try
				{
					// Blank text clears the expression to null instead of being parsed, and any
					// other text is parsed against the memory's field definitions.
					expression = string.IsNullOrWhiteSpace(_expressionBox.Text)
						? null
						: FilterExpressionParser.Parse(_expressionBox.Text, _languageDirection.TranslationMemory.FieldDefinitions);
				}
				catch (Exception ex)
				{
					// The return comes before either assignment, so on a parse error neither the
					// name nor the expression changes and no search runs.
					_messageService.ShowError(ex.Message);
					return;
				}
				if (filter.Name != _nameBox.Text)
				{
					filter.Name = _nameBox.Text;
				}
				filter.Expression = expression;
			}
			// This also runs for read-only filters and searches the active session again with the
			// filter as it now stands.
			new ApplyFilterCommand(_service.ActiveMaintenanceSession, _messageService).Execute();
		}
	}
}
