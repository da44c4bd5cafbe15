/*
 * Provides a menu action that, when executed, makes one view part the active part of its view. Its
 * caption and icon come from that part.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.InternalUI;

namespace Garletor.Platform.UI
{
    internal class ActivateViewPartAction : AbstractDynamicAction
    {
        private readonly IViewWithPartsContentControl _control;
        private readonly IViewPart _viewPart;

        public ActivateViewPartAction(IViewWithPartsContentControl control, IViewPart viewPart)
            : base(
                "DockingViewTabDropdownButtonContextMenuAction_" + viewPart.Metadata.Id,
                viewPart.Title)
        {
            _control = control;
            _viewPart = viewPart;
            Icon = viewPart.Icon;
        }

        public override void Execute()
        {
            _control.SetActiveViewPart(_viewPart);
        }
    }
}
