/*
 * Describes form data with no settable properties; its only member is Type, which returns
 * "WebFormData".
 */
using System.Runtime.CompilerServices;
using Infragistics.Controls.Description;

namespace Infragistics.Controls.Description
{
    [DontHide]
    [DontObfuscate]
    public class WebFormDataDescription : Description
    {
        #region Properties
        public virtual string Type
        {
            get { return "WebFormData"; }
        }

        #endregion

    }
}
