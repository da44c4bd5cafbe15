using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Garletor.MultiTerm.TMO.Interop;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchAction;


namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard.EditActionEditors
{
    /// <summary>
    /// This control presents all of the search and replace properties
    /// and allows the user to modify them.
    /// </summary>
    public partial class SearchReplaceEditActionControl : UserControl
    {
        private EditActionSearchReplace _editAction;

        /// <summary>
        /// Starts in whole-entry scope with the tree disabled. This matches the MenuBar color the
        /// tree gets in its designer.
        /// </summary>
        public SearchReplaceEditActionControl()
        {
            InitializeComponent();
            this._entrieRadioButton.Checked = true;
            this.fieldsTreeView1.Enabled = false;
            this._fieldsRadioButton.TabStop = true;
        }
               
        /// <summary>
        /// BackColorChange toggles rather than sets, so it relies on this handler running exactly
        /// once per change of _fieldsRadioButton.
        /// </summary>
        private void _fieldsRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            fieldsTreeView1.Enabled = _fieldsRadioButton.Checked ? true : false;
            fieldsTreeView1.BackColorChange();
            _fieldsRadioButton.TabStop = true;
            _entrieRadioButton.TabStop = true;
        }
        public void PopulateTree()
        {
            fieldsTreeView1.PopulateFields(MtFieldType.mtString);
        }

        /// <summary>
        /// Find text must not be empty. In field scope at least one field list must be non-empty.
        /// </summary>
        public bool ValidateInput()
        {
            if (string.IsNullOrEmpty(SearchPattern))
            {
                GlobalServices.MessageService.ShowError(this, Garletor.MultiTerm.Studio.Editor.PluginResources.SearchReplaceEditActionControl_EnterSearchText);
                return false;
            }
            // Validate returns true when nothing is chosen, which is the case that fails here.
            if (!EntireEntry && Validate(Fields))
            {
                GlobalServices.MessageService.ShowError(this, Garletor.MultiTerm.Studio.Editor.PluginResources.SearchReplaceEditActionControl_EnterFieldAndLanguage);
                return false;
            }

            return true;
        }
       
        /// <summary>
        /// Gets or sets the edit action.  Get will update the action with any changes from the controls.
        /// </summary>
        /// <value>The edit action.</value>
        public EditActionSearchReplace EditAction
        {
            get
            {
                // The getter writes the current control values into the action, creating one if
                // none was set.
                this.UpdateEditActionFromControls();
                return this._editAction;
            }
            set
            {
                // Null is ignored; the previous action and the control values stay as they were.
                if (value == null)
                {
                    return;
                }
                
                this._editAction = value;
                this.UpdateControlsFromEditAction();
            }
        }
        /// <summary>
        /// Validates the tree.
        /// </summary>
        /// <param name="tree">The tree.</param>
        private bool Validate(Dictionary<string, List<string>> tree)
        {
            // True when every list is empty, and also for an empty dictionary.
            foreach (var key in tree.Keys)
            {
                if (tree[key].Count != 0)
                {
                    return false;
                }
            }
            return true;
        }

        private void UpdateControlsFromEditAction()
        {
            SearchPattern = _editAction.SearchPattern;
            ReplacementPattern = _editAction.ReplacementPattern;
            // EntireEntry must be set before Languages and Fields, because their setters fill the
            // trees only when it is false.
            EntireEntry = _editAction.EntireEntry;
            SelectFields = _editAction.SelectFields;
            MatchCase = _editAction.MatchCase;
            WholeWord = _editAction.WholeWord;
            RegularExpresion = _editAction.RegularExpresion;
            Languages = _editAction.Languages;
            Fields = _editAction.Fields;
            (_editAction.RegexPattern, _editAction.CorrectReplacementPattern) = GetRegex(ReplacementPattern);
        }

        private void UpdateEditActionFromControls()
        {
            if (_editAction == null)
            {
                _editAction = new EditActionSearchReplace();
            }

            _editAction.SearchPattern = SearchPattern;
            _editAction.ReplacementPattern = ReplacementPattern;
            _editAction.EntireEntry = EntireEntry;
            _editAction.SelectFields = SelectFields;
            _editAction.MatchCase = MatchCase;
            _editAction.WholeWord = WholeWord;
            _editAction.RegularExpresion = RegularExpresion;
            _editAction.Languages = Languages;
            _editAction.Fields = Fields;
            (_editAction.RegexPattern, _editAction.CorrectReplacementPattern) = GetRegex(ReplacementPattern);
        }

        /// <summary>
        /// Builds the regular expression for the search text and adjusts the group
        /// references of the replacement text to the groups added around it.
        /// </summary>
        private (string, string) GetRegex(string replacementPattern)
        {
            // The number of capture groups the built pattern places before the user's own groups.
            // "({0})" adds one. With whole word, the lookbehind's group comes first, making two.
            // The lookahead's group comes after and shifts nothing.
            int replacementOffset = 1;
            string regexPattern = "({0})";
            if (WholeWord)
            {
                // Braces are doubled because the pattern later goes through string.Format.
                regexPattern = regexPattern.Insert(0, "(?<!(\\p{{L}}|\\p{{N}}))");
                regexPattern = regexPattern.Insert(regexPattern.Length, "(?!(\\p{{L}}|\\p{{N}}))");
                replacementOffset = 2;
            }
            if (!MatchCase)
            {
                // Put at position 0, (?i) governs the whole pattern, lookarounds included.
                regexPattern = regexPattern.Insert(0, "(?i)");
            }
            if (RegularExpresion)
            {
                // Only regex replacements have their group references shifted. Plain replacement
                // text is passed on unchanged.
                replacementPattern = FixReplacementPattern(replacementPattern, replacementOffset);
            }

            // Escaping makes metacharacters in plain text match literally. The text is a Format
            // argument, so braces in it are never read as format items. Example: "a.b" with whole
            // word and case off gives (?i)(?<!(\p{L}|\p{N}))(a\.b)(?!(\p{L}|\p{N})).
            string searchText = RegularExpresion ? SearchPattern : Regex.Escape(SearchPattern);
            regexPattern = string.Format(regexPattern, searchText);
            return (regexPattern, replacementPattern);
        }

        /// <summary>
        /// Adds the offset to every run of digits directly after a $. All other text is copied.
        /// Example with offset 2: "$1-$10" becomes "$3-$12". A digit run too large for int makes
        /// int.Parse throw OverflowException.
        /// </summary>
        private string FixReplacementPattern(string replacementPattern, int replacementOffset)
        {
            if (replacementOffset == 0)
            {
                return replacementPattern;
            }

            StringBuilder result = new StringBuilder();
            int position = 0;
            while (position < replacementPattern.Length)
            {
                char current = replacementPattern[position];
                result.Append(current);
                position++;
                if (current != '$')
                {
                    continue;
                }

                int digitsEnd = position;
                while (digitsEnd < replacementPattern.Length && char.IsDigit(replacementPattern[digitsEnd]))
                {
                    digitsEnd++;
                }
                if (digitsEnd != position)
                {
                    int groupNumber = int.Parse(replacementPattern.Substring(position, digitsEnd - position)) + replacementOffset;
                    result.Append(groupNumber.ToString());
                }
                position = digitsEnd;
            }
            return result.ToString();
        }

        #region Public Getters and Setters

        /// <summary>
        /// Gets or sets the search pattern.
        /// </summary>
        /// <value>The search pattern.</value>
        public string SearchPattern
        {
            get { return _findTextBox.Text; }
            set { _findTextBox.Text = value; }
        }

        /// <summary>
        /// Gets or sets the replacement pattern.
        /// </summary>
        /// <value>The replacement pattern.</value>
        public string ReplacementPattern
        {
            get { return _replaceTextBox.Text; }
            set { _replaceTextBox.Text = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [entire entry].
        /// </summary>
        /// <value><c>true</c> if [entire entry]; otherwise, <c>false</c>.</value>
        public bool EntireEntry
        {
            get { return _entrieRadioButton.Checked; }
            set { _entrieRadioButton.Checked = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [select fields].
        /// </summary>
        /// <value><c>true</c> if [select fields]; otherwise, <c>false</c>.</value>
        public bool SelectFields
        {
            get { return _fieldsRadioButton.Checked; }
            set { _fieldsRadioButton.Checked = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [match case].
        /// </summary>
        /// <value><c>true</c> if [match case]; otherwise, <c>false</c>.</value>
        public bool MatchCase
        {
            get { return _matchCaseCheckBox.Checked; }
            set { _matchCaseCheckBox.Checked = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [whole word].
        /// </summary>
        /// <value><c>true</c> if [whole word]; otherwise, <c>false</c>.</value>
        public bool WholeWord
        {
            get { return _wholeWordchcheckBox.Checked; }
            set { _wholeWordchcheckBox.Checked = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [regular expresion].
        /// </summary>
        /// <value><c>true</c> if [regular expresion]; otherwise, <c>false</c>.</value>
        public bool RegularExpresion
        {
            get { return _useRegExCheckBox.Checked; }
            set { _useRegExCheckBox.Checked = value; }
        }

        /// <summary>
        /// Gets or sets the fields.
        /// </summary>
        /// <value>The fields.</value>
        public Dictionary<string, List<string>> Fields
        {
            // Read live from the tree. While the tree is MenuBar, this is every leaf.
            get { return fieldsTreeView1.Fields(); }
            // Only adds checks, and only in field scope.
            set { if (!EntireEntry) { fieldsTreeView1.FillFields(value); } }
        }

        /// <summary>
        /// Gets or sets the languages.
        /// </summary>
        /// <value>The languages.</value>
        public Dictionary<string, List<string>> Languages
        {
            get { return fieldsTreeView1.Languages(); }
            set { if (!EntireEntry) { fieldsTreeView1.FillLanguages(value); } }
        }
        #endregion
      
        /// <summary>
        /// Validates the specified edit action.
        /// </summary>
        /// <param name="editAction">The edit action.</param>
        public EditActionSearchReplace Validate(EditActionSearchReplace editAction)
        {
            if (!EntireEntry)
            {
                this.fieldsTreeView1.FillLanguages(editAction.Languages);
                this.fieldsTreeView1.FillFields(editAction.Fields);
            }
            editAction.Languages = this.Languages;
            editAction.Fields = this.Fields;
            return editAction;
        }
    }
}
