/*
 * Shows a grey hint string in the text box while it is empty and unfocused, and puts back the
 * normal text colour once real text is edited. _foreColor keeps that normal colour. SetPlaceholder
 * puts in the hint and switches to grey; it runs on Leave, when the hint changes and after colour
 * changes. Enter clears the hint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Common
{
    public class TextBoxWithPlaceholder : TextBox
    {
        /// <summary>
        /// Colour for real text, restored after the hint; colour changes made while the grey hint
        /// shows are not stored here.
        /// </summary>
        private Color _foreColor;
        private string _placeholder = string.Empty;

        public TextBoxWithPlaceholder()
            : base()
        {
            Enter += TextBoxWithPlaceholder_Enter;
            Leave += TextBoxWithPlaceholder_Leave;
            ForeColorChanged += TextBoxWithPlaceholder_ForeColorChanged;
            TextChanged += TextBoxWithPlaceholder_TextChanged;
            _foreColor = ForeColor;
        }

        private void TextBoxWithPlaceholder_TextChanged(object sender, EventArgs e)
        {
            // Once the text is anything other than the hint, the saved colour replaces grey.
            if (Text != Placeholder)
            {
                ForeColor = _foreColor;
            }
        }

        private void TextBoxWithPlaceholder_ForeColorChanged(object sender, EventArgs e)
        {
            // Skipped only when the hint is shown in grey, so SetPlaceholder's own switch to grey
            // never overwrites the saved text colour.
            if (Text != _placeholder || ForeColor != Color.Gray)
            {
                _foreColor = ForeColor;
            }
            SetPlaceholder();
        }

        private void TextBoxWithPlaceholder_Leave(object sender, EventArgs e)
        {
            SetPlaceholder();
        }

        private void SetPlaceholder()
        {
            // Acts only on empty text with a non-empty hint; real content or a missing hint is
            // left untouched.
            if (string.IsNullOrEmpty(Text) && (!string.IsNullOrEmpty(_placeholder)))
            {
                Text = _placeholder;
                _foreColor = ForeColor;
                ForeColor = Color.Gray;
            }
        }

        private void TextBoxWithPlaceholder_Enter(object sender, EventArgs e)
        {
            // The colour is restored before the text is cleared, so typing starts in the normal
            // colour.
            ForeColor = _foreColor;
            if (Text == _placeholder)
            {
                Text = string.Empty;
            }
        }

        public string Placeholder
        {
            get
            {
                return _placeholder;
            }

            set
            {
                // An empty box shows the new hint at once instead of waiting for the next Leave.
                _placeholder = value;
                SetPlaceholder();
            }
        }
    }
}
