/*
 * Builds the filter panel as a two-column table and keeps its inputs in step with a
 * DisplayFilterController. The location radio buttons and the comment box write to the controller
 * as soon as they change. The search text and match options reach the controller only when Apply
 * runs, from the button or from Enter in the search box. The controller's FilterChanged event sets
 * the location buttons again, and the handler is removed on dispose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Plugins.AdvancedDisplayFilter.Controls
{
	/// <summary>
	/// The advanced display filter's panel: the search text, where to search it, how to match it, and the comment
	/// the add comment action uses. Its values are the controller's.
	/// </summary>
	internal class DisplayFilterControl : UserControl, IInternalUIControl
	{
		private readonly DisplayFilterController _controller;
		private readonly TextBox _searchTextBox = new TextBox { Dock = DockStyle.Fill };
		private readonly RadioButton _sourceRadioButton = new RadioButton { Text = StringResources.FilterSourceAction_Name, AutoSize = true };
		private readonly RadioButton _targetRadioButton = new RadioButton { Text = StringResources.FilterTargetAction_Name, AutoSize = true };
		private readonly CheckBox _regexCheckBox = new CheckBox { Text = StringResources.RegularExpression, AutoSize = true };
		private readonly CheckBox _caseSensitiveCheckBox = new CheckBox { Text = StringResources.CaseSensitive, AutoSize = true };
		private readonly Button _applyButton = new Button { Text = StringResources.Apply, AutoSize = true };
		private readonly Button _clearButton = new Button { Text = StringResources.Clear, AutoSize = true };
		private readonly TextBox _commentTextBox = new TextBox { Dock = DockStyle.Fill };
		private readonly Label _statusLabel = new Label { AutoSize = true, ForeColor = SystemColors.GrayText };

		public DisplayFilterControl(DisplayFilterController controller)
		{
			_controller = controller;

			// Rows: 0 holds the search label and box, 1 the options and buttons in column 1, 2 the
			// comment label and box, 3 the status line.
			var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 4, Padding = new Padding(4) };
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			layout.Controls.Add(new Label { Text = StringResources.Search, AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
			layout.Controls.Add(_searchTextBox, 1, 0);
			var options = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Fill, WrapContents = true };
			options.Controls.AddRange(new Control[] { _sourceRadioButton, _targetRadioButton, _regexCheckBox, _caseSensitiveCheckBox, _applyButton, _clearButton });
			layout.Controls.Add(options, 1, 1);
			layout.Controls.Add(new Label { Text = StringResources.Comment, AutoSize = true, Anchor = AnchorStyles.Left }, 0, 2);
			layout.Controls.Add(_commentTextBox, 1, 2);
			layout.Controls.Add(_statusLabel, 1, 3);
			Controls.Add(layout);

			// Runs before any handler is attached, so filling the radio buttons and the comment
			// box here writes nothing back to the controller.
			UpdateFromController();
			_applyButton.Click += (sender, e) => Apply();
			_clearButton.Click += (sender, e) => _controller.ClearFilter();
			_searchTextBox.KeyDown += SearchTextBox_KeyDown;
			// Unchecking a radio button also raises CheckedChanged; the Checked test lets only the
			// newly chosen button set the location.
			_sourceRadioButton.CheckedChanged += (sender, e) => { if (_sourceRadioButton.Checked) _controller.SearchLocation = SearchLocation.Source; };
			_targetRadioButton.CheckedChanged += (sender, e) => { if (_targetRadioButton.Checked) _controller.SearchLocation = SearchLocation.Target; };
			_commentTextBox.TextChanged += (sender, e) => _controller.CommentText = _commentTextBox.Text;
			_controller.FilterChanged += Controller_FilterChanged;
		}

		/// <summary>
		/// Shows the controller's filter values again (after an action changed them).
		/// </summary>
		public void UpdateFromController()
		{
			_searchTextBox.Text = _controller.SearchText;
			_regexCheckBox.Checked = _controller.UseRegularExpression;
			_caseSensitiveCheckBox.Checked = _controller.CaseSensitive;
			_sourceRadioButton.Checked = _controller.SearchLocation == SearchLocation.Source;
			_targetRadioButton.Checked = _controller.SearchLocation == SearchLocation.Target;
			_commentTextBox.Text = _controller.CommentText;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_controller.FilterChanged -= Controller_FilterChanged;
			}
			base.Dispose(disposing);
		}

		private void Apply()
		{
			// Copied first so that ApplyFilter uses the values on screen.
			_controller.SearchText = _searchTextBox.Text;
			_controller.UseRegularExpression = _regexCheckBox.Checked;
			_controller.CaseSensitive = _caseSensitiveCheckBox.Checked;
			try
			{
				var shown = _controller.ApplyFilter();
				// For example, "12 of 340": the first number is what ApplyFilter returns, the
				// second is the count of segment rows in the target edit control.
				_statusLabel.Text = string.Format(StringResources.FilteredSegments, shown, CountSegments());
			}
			catch (ArgumentException e)
			{
				// An ArgumentException from ApplyFilter is shown with its message as an invalid
				// regular expression instead of leaving the handler; other exceptions are not
				// caught here.
				_statusLabel.Text = string.Format(StringResources.InvalidRegularExpression, e.Message);
			}
		}

		private int CountSegments()
		{
			// Counts only in a side-by-side editing view. With no active document, another kind of
			// view or no target edit control, the total is 0.
			var view = _controller.ActiveDocument?.ActiveView?.DocumentView as Garletor.TranslationStudio.Api.Editor.ISideBySideDocumentEditingView;
			var count = 0;
			if (view?.TargetEditControl != null)
			{
				foreach (var row in view.TargetEditControl.Rows)
				{
					if (row.IsSegment)
					{
						count++;
					}
				}
			}
			return count;
		}

		private void SearchTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				// Keeps the Enter key from going on to the text box as a key press.
				e.SuppressKeyPress = true;
				Apply();
			}
		}

		private void Controller_FilterChanged(object sender, EventArgs e)
		{
			// Shows a location set elsewhere, such as by the toolbar location actions. Setting a
			// button here raises its CheckedChanged handler, which writes the same location back.
			_sourceRadioButton.Checked = _controller.SearchLocation == SearchLocation.Source;
			_targetRadioButton.Checked = _controller.SearchLocation == SearchLocation.Target;
			// The status is cleared only once no filter is active, so the last count stays shown
			// while a filter is applied.
			if (!_controller.IsFilterActive)
			{
				_statusLabel.Text = string.Empty;
			}
		}
	}
}
