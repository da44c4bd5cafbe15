/*
 * Describes a card media area with a single Content object array, stored by reference. Its setter
 * reports "Content" to MarkDirty, and Type always returns "WebCardMedia".
 */
using System.Runtime.CompilerServices;
using Infragistics.Controls.Description;

namespace Infragistics.Controls.Description
{
    [DontHide]
    [DontObfuscate]
    public class WebCardMediaDescription : Description
    {
        #region Members
        private object[] _content;

        #endregion

        #region Properties
        public virtual string Type
        {
            get { return "WebCardMedia"; }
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
