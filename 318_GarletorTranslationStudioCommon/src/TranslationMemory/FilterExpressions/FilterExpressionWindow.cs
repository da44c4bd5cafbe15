/*
 * Edits a filter expression as text in a modal form. Call SetData before showing it: it keeps the
 * caller's data object and shows the current filter as its display string. OK does not close the
 * form by itself; the click handler parses the text against the data's fields and writes the
 * result back into that same object. A parse error shows its message and leaves the form open.
 */
using System;
using System.Windows.Forms;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.Platform.Interfaces.UI;

namespace Garletor.TranslationStudio.Common.TranslationMemory.FilterExpressions
{
	/// <summary>
	/// Edits a filter as its expression text over the memory's fields (such as "src" contains "cover"); OK keeps the
	/// expression when it reads, and an empty text is no filter.
	/// </summary>
	public class FilterExpressionWindow : Form, IWindow<FilterExpressionData>
	{
		private readonly TextBox _expressionTextBox;
		private FilterExpressionData _data;

		public FilterExpressionWindow()
		{
			Text = StringResources.FilterExpressionWindow_Title;
			Width = 500;
			Height = 200;
			StartPosition = FormStartPosition.CenterParent;
			_expressionTextBox = new TextBox { Dock = DockStyle.Fill, Multiline = true };
			// DialogResult None keeps the form open on a click or on Enter (this is the
			// AcceptButton), so OkButton_Click alone decides whether to close.
			var okButton = new Button { Text = StringResources.FilterExpressionWindow_OK, DialogResult = DialogResult.None };
			var cancelButton = new Button { Text = StringResources.FilterExpressionWindow_Cancel, DialogResult = DialogResult.Cancel };
			okButton.Click += OkButton_Click;
			var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
			buttons.Controls.Add(cancelButton);
			buttons.Controls.Add(okButton);
			Controls.Add(_expressionTextBox);
			Controls.Add(buttons);
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}

		public void SetData(FilterExpressionData model)
		{
			_data = model;
			// A null filter shows as empty text, which OK turns back into a null filter.
			_expressionTextBox.Text = model.FilterExpression == null ? string.Empty : Util.GetFilterExpressionDisplayString(model.FilterExpression);
		}

		bool? IWindow.ShowDialog()
		{
			return ShowDialog() == DialogResult.OK;
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			try
			{
				// Whitespace-only text such as "  " counts as no filter and stores null. The
				// result goes straight into the caller's FilterExpressionData.
				_data.FilterExpression = string.IsNullOrWhiteSpace(_expressionTextBox.Text)
					? null
					: FilterExpressionParser.Parse(_expressionTextBox.Text, _data.Fields);
			}
			catch (Exception exception)
			{
				MessageBox.Show(this, exception.Message, Text, MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				// The assignment never ran, so the data keeps its earlier filter, and the form
				// stays open for the user to fix the text.
				return;
			}
			DialogResult = DialogResult.OK;
		}
	}
}
