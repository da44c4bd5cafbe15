/*
 * Keeps a list of words in its ListBox. The constructor copies the given words in, Add and Delete
 * change only the ListBox, and Words builds a new list on each read, so the sequence passed in is
 * never modified.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.AutoCorrect.Provider
{
	/// <summary>
	/// A list of words with a box to type a new one, and Add and Delete buttons.
	/// </summary>
	internal class ExceptionListControl : UserControl
	{
		private readonly TextBox _wordBox = new TextBox { Dock = DockStyle.Top };
		private readonly ListBox _words = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
		private readonly Button _addButton = new Button { Text = StringResources.ExceptionListControl_Button_Add, Dock = DockStyle.Top };
		private readonly Button _deleteButton = new Button { Text = StringResources.ExceptionListControl_Button_Delete, Dock = DockStyle.Top };

		public ExceptionListControl(IEnumerable<string> words)
		{
			foreach (string word in words)
			{
				_words.Items.Add(word);
			}
			var buttons = new Panel { Dock = DockStyle.Right, Width = 90 };
			buttons.Controls.Add(_deleteButton);
			// Add is added after Delete, so it docks to the top first and shows above Delete. The
			// word box is added last among the control's children, so it spans the full width
			// above the list and buttons.
			buttons.Controls.Add(_addButton);
			Controls.Add(_words);
			Controls.Add(buttons);
			Controls.Add(_wordBox);
			_addButton.Click += (sender, e) => AddWord();
			_deleteButton.Click += (sender, e) =>
			{
				// With nothing selected, SelectedIndex is -1 and Delete does nothing.
				if (_words.SelectedIndex >= 0)
				{
					_words.Items.RemoveAt(_words.SelectedIndex);
				}
			};
		}

		public List<string> Words
		{
			get
			{
				var words = new List<string>();
				foreach (object item in _words.Items)
				{
					words.Add((string)item);
				}
				return words;
			}
		}

		private void AddWord()
		{
			string word = _wordBox.Text.Trim();
			// Input that is blank after trimming is ignored, and a word already in the list is not
			// added twice. The comparison is case-sensitive, so "Word" and "word" can both appear.
			// The box is cleared either way.
			if (word.Length > 0 && !_words.Items.Contains(word))
			{
				_words.Items.Add(word);
			}
			_wordBox.Clear();
		}
	}
}
