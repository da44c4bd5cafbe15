/*
 * Describes the arguments of a change event that carries a bool, through a single Detail flag that
 * is false until set. The setter stores the flag and reports "Detail" to MarkDirty, and Type
 * returns "WebComponentBoolValueChangedEventArgs".
 */
using System.Runtime.CompilerServices;
using Infragistics.Controls.Description;

namespace Infragistics.Controls.Description
{
    [DontHide]
    [DontObfuscate]
    public class WebComponentBoolValueChangedEventArgsDescription : Description
    {
        #region Members
        private bool _detail;

        #endregion

        #region Properties
        public virtual string Type
        {
            get { return "WebComponentBoolValueChangedEventArgs"; }
        }

        [ClientName("detail")]
        public bool Detail
        {
            get { return _detail; }
            set
            {
                _detail = value;
                MarkDirty("Detail");
            }
        }
        #endregion

    }
}
