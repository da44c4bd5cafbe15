/*
 * Describes card actions as three content slots, Start, Content and End, each an object array.
 * Every setter stores the array as given and reports its property name to MarkDirty. Only the
 * array reference is stored, so changing an element of the current array later does not reach
 * MarkDirty; only replacing the whole array does.
 */
using System.Runtime.CompilerServices;
using Infragistics.Controls.Description;

namespace Infragistics.Controls.Description
{
    [DontHide]
    [DontObfuscate]
    public class WebCardActionsDescription : Description
    {
        #region Members
        private object[] _start;
        private object[] _content;
        private object[] _end;

        #endregion

        #region Properties
        public virtual string Type
        {
            get { return "WebCardActions"; }
        }

        [ClientName("start")]
        public object[] Start
        {
            get { return _start; }
            set
            {
                _start = value;
                MarkDirty("Start");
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
        [ClientName("end")]
        public object[] End
        {
            get { return _end; }
            set
            {
                _end = value;
                MarkDirty("End");
            }
        }
        #endregion

    }
}
