/*
 * Wraps an external plug-in action as an internal AbstractAction. Initialisation and execution are
 * forwarded to the external object, and changes it raises to Enabled, Text, tooltip, Icon and
 * Available are copied onto this action.
 */
using System.ComponentModel;
using MideLix.API.UI.Action;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Desktop.Platform.Adapters
{
    internal class PublicActionAdapter : AbstractAction
    {
        private readonly MideLix.API.UI.Action.IAction _external;

        public PublicActionAdapter(MideLix.API.UI.Action.IAction external)
        {
            _external = external;
            // Only changes raised after construction are copied; the external action's values are
            // not read at this point.
            _external.PropertyChanged += _external_PropertyChanged;
        }

        private void _external_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(Enabled):
                    Enabled = _external.Enabled;
                    break;

                case nameof(Text):
                    Text = _external.Text;
                    break;

                // A literal is used because the external property is TooltipText while the local
                // one is ToolTipText, so nameof would not match.
                case "TooltipText":
                    ToolTipText = _external.TooltipText;
                    break;

                case nameof(Icon):
                    Icon = PublicConverter.IconFromStream(_external.GetType().Assembly, _external.Icon);
                    break;

                case nameof(Available):
                    Available = _external.Available;
                    break;
            }
        }

        protected override void OnInit()
        {
            base.OnInit();
            _external.OnInit();
        }

        public override void Execute()
        {
            _external.Execute();
        }
    }
}
