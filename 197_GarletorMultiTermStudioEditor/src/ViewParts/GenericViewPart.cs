using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform;

namespace Garletor.MultiTerm.Studio.Editor.ViewParts
{
    /// <summary>
    /// This view part is used as a base class for all the view parts
    /// in the editor. It is needed because the developer studio does not allow
    /// overriding a view part class and changing the view id if inheritance is
    /// present (even among view parts that do not have "id"s).
    /// </summary>
    class GenericViewPart : AbstractViewPart
    {
        /// <summary>
        /// Null until a subclass or SetControl assigns it, and GetControl returns it as is.
        /// </summary>
        protected Control _Control;

        /// <summary>
        /// Sets the control in a view part. Not to be confused with ViewPartSite.Control.
        /// </summary>
        public void SetControl(Control control)
        {
            _Control = control;
        }

        public override System.Windows.Forms.Control GetControl()
        {
            return _Control;
        }
    }
}
