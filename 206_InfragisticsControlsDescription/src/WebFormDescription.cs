/*
 * Describes a form with a Novalidate flag, a Content object array and two event references for
 * submit and reset. Each setter stores its value as given and passes the property's name to
 * MarkDirty. Type returns "WebForm".
 */
using System.Runtime.CompilerServices;
using Infragistics.Controls.Description;

namespace Infragistics.Controls.Description
{
    [DontHide]
    [DontObfuscate]
    public class WebFormDescription : Description
    {
        #region Members
        /// <summary>
        /// Novalidate stays false, the bool default, until it is set.
        /// </summary>
        private bool _novalidate;
        private object[] _content;
        /// <summary>
        /// _submit and _reset back SubmitRef and ResetRef; the setters report the names with the
        /// Ref suffix.
        /// </summary>
        private string _submit;
        private string _reset;

        #endregion

        #region Properties
        public virtual string Type
        {
            get { return "WebForm"; }
        }

        [ClientName("novalidate")]
        public bool Novalidate
        {
            get { return _novalidate; }
            set
            {
                _novalidate = value;
                MarkDirty("Novalidate");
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
        /// <summary>
        /// Marked NativeProperty with the client name "submitRef". The metadata describes it as
        /// "EventRef::submit".
        /// </summary>
        [NativeProperty]
        [ClientName("submitRef")]
        public string SubmitRef
        {
            get { return _submit; }
            set
            {
                _submit = value;
                MarkDirty("SubmitRef");
            }
        }
        [NativeProperty]
        [ClientName("resetRef")]
        public string ResetRef
        {
            get { return _reset; }
            set
            {
                _reset = value;
                MarkDirty("ResetRef");
            }
        }
        #endregion

    }
}
