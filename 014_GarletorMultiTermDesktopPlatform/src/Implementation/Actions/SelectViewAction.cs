/*
 * Dynamic action, one for each view reference, that makes its view the window's active view when
 * run. Id, name, tooltip, icon, availability and enabled state are copied from the reference, and
 * the last two stay in sync through the reference's change events.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Actions
{
    class SelectViewAction : AbstractDynamicAction
    {
        private StudioWindow _window;
        private IViewReference _viewReference;

        public SelectViewAction(StudioWindow window, IViewReference viewReference)
            : base(viewReference.Id, viewReference.Name)
        {
            this._window = window;
            _viewReference = viewReference;

            ToolTipText = viewReference.Description;
            Icon = viewReference.Icon;
            Available = viewReference.Available;
            Enabled = viewReference.Enabled;

            // After construction, these handlers are what keep Enabled and Available equal to the
            // reference's values.
            viewReference.EnabledChanged += viewReference_EnabledChanged;
            viewReference.AvailableChanged += viewReference_AvailableChanged;
        }

        private void viewReference_AvailableChanged(IViewReference viewReference)
        {
            Available = viewReference.Available;
        }

        private void viewReference_EnabledChanged(IViewReference viewReference)
        {
            Enabled = viewReference.Enabled;
        }

        public override void Execute()
        {
            // Setting ActiveView on the concrete StudioWindow is what switches the view.
            _window.ActiveView = _viewReference;
        }
    }
}
