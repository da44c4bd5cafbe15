/*
 * A dialog for one search-and-replace action. The target radio button sets ApplyToTarget, the
 * regex box chooses between regular-expression and literal patterns, and the match-case box is
 * stored inverted as IgnoreCase. The getter writes the dialog into the last action set, or into a
 * new one, and the setter fills the dialog from an action.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;

namespace Garletor.TranslationStudio.TranslationMemoryManager.BatchEditWizard.EditActionEditors
{
	/// <summary>
	/// Edits a search and replace: what to find and what to put in its place, in the source or the target, as text
	/// or a regular expression, matching case or not.
	/// </summary>
	internal class SearchReplaceEditActionForm : EditActionForm
	{
		private readonly TextBox _searchTextBox = new TextBox();
		private readonly TextBox _replaceTextBox = new TextBox();
		/// <summary>
		/// Source starts checked, so a new action applies to the source unless the user picks the
		/// target.
		/// </summary>
		private readonly RadioButton _sourceRadioButton = new RadioButton { Text = StringResources.SearchReplaceEditActionDisplayInfo_Source, AutoSize = true, Checked = true };
		private readonly RadioButton _targetRadioButton = new RadioButton { Text = StringResources.SearchReplaceEditActionDisplayInfo_Target, AutoSize = true };
		private readonly CheckBox _regexCheckBox = new CheckBox { Text = StringResources.SearchReplaceEditActionDisplayInfo_UseRegEx, AutoSize = true };
		private readonly CheckBox _matchCaseCheckBox = new CheckBox { Text = StringResources.SearchReplaceEditActionDisplayInfo_MatchCase, AutoSize = true };

		public SearchReplaceEditActionForm()
			: base(StringResources.SearchReplaceEditActionDisplayInfo_TypeDisplayName)
		{
			AddRow(StringResources.SearchReplaceEditActionForm_Search, _searchTextBox);
			AddRow(StringResources.SearchReplaceEditActionForm_Replace, _replaceTextBox);
			// Both radio buttons sit in one panel, which makes them a single exclusive group.
			var where = new FlowLayoutPanel { AutoSize = true };
			where.Controls.Add(_sourceRadioButton);
			where.Controls.Add(_targetRadioButton);
			AddRow(StringResources.SearchReplaceEditActionForm_ApplyTo, where);
			// The check boxes carry their own text, so they get a null label and span both
			// columns.
			AddRow(null, _regexCheckBox);
			AddRow(null, _matchCaseCheckBox);
		}

		private EditActionSearchReplace _action = new EditActionSearchReplace();

		/// <summary>The action edited, as the dialog shows it; a new one when none was given.</summary>
		public override EditAction EditAction
		{
			get
			{
				_action.SearchPattern = _searchTextBox.Text;
				_action.ReplacementPattern = _replaceTextBox.Text;
				_action.ApplyToTarget = _targetRadioButton.Checked;
				_action.PatternType = _regexCheckBox.Checked ? PatternType.RegEx : PatternType.Literal;
				// Inverted: an unchecked match-case box means IgnoreCase is true.
				_action.IgnoreCase = !_matchCaseCheckBox.Checked;
				return _action;
			}
			set
			{
				var action = (EditActionSearchReplace)value;
				if (action == null)
				{
					return;
				}
				_action = action;
				_searchTextBox.Text = action.SearchPattern;
				_replaceTextBox.Text = action.ReplacementPattern;
				_targetRadioButton.Checked = action.ApplyToTarget;
				// Both buttons are set from the action so that the pair always shows exactly one
				// choice.
				_sourceRadioButton.Checked = !action.ApplyToTarget;
				_regexCheckBox.Checked = action.PatternType == PatternType.RegEx;
				_matchCaseCheckBox.Checked = !action.IgnoreCase;
			}
		}

		/// <summary>Something to find is needed, and a regular expression must read.</summary>
		protected override bool ValidateInput()
		{
			// IsNullOrEmpty rejects only empty text, so a search for spaces alone is allowed.
			if (string.IsNullOrEmpty(_searchTextBox.Text))
			{
				GlobalServices.MessageService.ShowError(StringResources.SearchReplaceEditActionForm_NoSearchText);
				return false;
			}
			// Literal text is not checked, since any text is a valid literal.
			if (_regexCheckBox.Checked)
			{
				try
				{
					// The Regex is built only to see whether the pattern parses, and then it is
					// dropped. An unclosed group such as "(a" throws an ArgumentException, whose
					// message is shown.
					new Regex(_searchTextBox.Text);
				}
				catch (ArgumentException exception)
				{
					GlobalServices.MessageService.ShowError(exception.Message);
					return false;
				}
			}
			return true;
		}
	}
}
