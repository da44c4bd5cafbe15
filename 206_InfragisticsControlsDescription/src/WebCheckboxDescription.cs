/*
 * Extends the checkbox base description with an Indeterminate flag and a Content object array.
 * Type is overridden to "WebCheckbox", so an instance reports that key while keeping every base
 * property and its MarkDirty reporting. Indeterminate is stored apart from the inherited Checked,
 * and setting one does not change the other.
 */
using System.Runtime.CompilerServices;
using Infragistics.Controls.Description;

namespace Infragistics.Controls.Description
{
    [DontHide]
    [DontObfuscate]
    public class WebCheckboxDescription : WebCheckboxBaseDescription
    {
        #region Members
        private bool _indeterminate;
        private object[] _content;

        #endregion

        #region Properties
        public override string Type
        {
            get { return "WebCheckbox"; }
        }

        [ClientName("indeterminate")]
        public bool Indeterminate
        {
            get { return _indeterminate; }
            set
            {
                _indeterminate = value;
                MarkDirty("Indeterminate");
            }
        }
        [ClientName("content")]
        public object[] Content
        {
            get { return _content; }
            set
            {
                _content = value;
                MarkDirty("Content");
            }
        }
        #endregion

    }
}
