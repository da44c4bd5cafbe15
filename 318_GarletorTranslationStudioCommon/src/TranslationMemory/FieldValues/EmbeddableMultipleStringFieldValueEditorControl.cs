using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Common.TranslationMemory.FieldValues
{
	/// <summary>
	/// Drop-down editor of a multiple string field's values, one value a line. OK raises Confirm; Cancel or Escape
	/// raises Cancel.
	/// </summary>
	public class EmbeddableMultipleStringFieldValueEditorControl : UserControl
	{
		private readonly TextBox _valuesTextBox;

		public EmbeddableMultipleStringFieldValueEditorControl()
		{
			_valuesTextBox = new TextBox { Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };
			var okButton = new Button { Text = "OK", Dock = DockStyle.Right, Width = 75 };
			var cancelButton = new Button { Text = "Cancel", Dock = DockStyle.Right, Width = 75 };
			var buttonPanel = new Panel { Dock = DockStyle.Bottom, Height = 29, Padding = new Padding(3) };
			buttonPanel.Controls.Add(okButton);
			buttonPanel.Controls.Add(cancelButton);
			Controls.Add(_valuesTextBox);
			Controls.Add(buttonPanel);
			Height = 120;

			okButton.Click += (sender, e) => OnConfirm();
			cancelButton.Click += (sender, e) => OnCancel();
			_valuesTextBox.KeyDown += (sender, e) =>
			{
				if (e.KeyCode == Keys.Escape)
				{
					OnCancel();
				}
			};
		}

		/// <summary>The values, one per non-empty line of the editor; none when it is empty.</summary>
		public IEnumerable<string> FieldValue
		{
			get => _valuesTextBox.Lines.Where(line => line.Length > 0).ToList();
			set => _valuesTextBox.Lines = value?.ToArray() ?? new string[0];
		}

		public event EventHandler Confirm;

		public event EventHandler Cancel;

		/// <summary>Selects the first value, ready to be typed over.</summary>
		public void SelectFirstItem()
		{
			_valuesTextBox.Focus();
			_valuesTextBox.Select(0, _valuesTextBox.Lines.Length == 0 ? 0 : _valuesTextBox.Lines[0].Length);
		}

		private void OnConfirm()
		{
			Confirm?.Invoke(this, EventArgs.Empty);
		}

		private void OnCancel()
		{
			Cancel?.Invoke(this, EventArgs.Empty);
		}
	}
}
