/*
 * Holds the checkbox values of one row; a new row starts unchecked and enabled, in the normal
 * unchecked visual state.
 */
using System.Windows.Forms.VisualStyles;

namespace Garletor.TranslationStudio.AlignmentEditor.EditorControl.CheckboxColumn
{
    class CheckBoxRow
    {
        public bool Checked { get; set; }
        public CheckBoxState State { get; set; }
        public bool Enabled { get; set; }

        public CheckBoxRow()
        {
            Checked = false;
            State = CheckBoxState.UncheckedNormal;
            Enabled = true;
        }  
    }
}
