/*
 * Describes form data event arguments whose Detail is a nested WebFormDataDescription rather than
 * a plain value. The setter stores the reference and reports "Detail" to MarkDirty. Later changes
 * inside that nested object do not pass through this setter.
 */
using System.Runtime.CompilerServices;
using Infragistics.Controls.Description;

namespace Infragistics.Controls.Description
{
    [DontHide]
    [DontObfuscate]
    public class WebFormDataEventArgsDescription : Description
    {
        #region Members
        private WebFormDataDescription _detail;

        #endregion

        #region Properties
        public virtual string Type
        {
            get { return "WebFormDataEventArgs"; }
        }

        [ClientName("detail")]
        public WebFormDataDescription Detail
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
