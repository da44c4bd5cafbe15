/*
 * Describes a card with an Outlined flag and a Content object array. Each setter stores the value
 * and reports the property name to MarkDirty. Outlined is false until set, because it is a bool
 * field with no initializer. Type returns "WebCard" and is virtual, so a subclass could replace
 * it.
 */
using System.Runtime.CompilerServices;
using Infragistics.Controls.Description;

namespace Infragistics.Controls.Description
{
    [DontHide]
    [DontObfuscate]
    public class WebCardDescription : Description
    {
        #region Members
        private bool _outlined;
        private object[] _content;

        #endregion

        #region Properties
        public virtual string Type
        {
            get { return "WebCard"; }
        }

        [ClientName("outlined")]
        public bool Outlined
        {
            get { return _outlined; }
            set
            {
                _outlined = value;
                MarkDirty("Outlined");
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
