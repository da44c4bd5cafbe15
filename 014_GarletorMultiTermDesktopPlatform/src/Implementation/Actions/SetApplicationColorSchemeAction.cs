/*
 * Dynamic toggle action for one application color scheme; running it makes that scheme current.
 * All instances share one action group, and each keeps Checked equal to whether its scheme is the
 * current one, updating it on every ColorSchemeChanged event.
 */
using System;
using System.Globalization;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Actions
{
    class SetApplicationColorSchemeAction : AbstractDynamicAction
    {
        private ApplicationColorScheme _colorScheme;

        /// <summary>
        /// The id and the resource keys are built from the enum name: a member named Blue gives id
        /// ApplicationColorScheme_Blue and tooltip key ApplicationColorScheme_Blue_Description.
        /// </summary>
        public SetApplicationColorSchemeAction(ApplicationColorScheme colorScheme) :
            base(string.Format("ApplicationColorScheme_{0}", colorScheme.ToString()),
                 StringResources.ResourceManager.GetString(string.Format("ApplicationColorScheme_{0}", colorScheme.ToString())))
        {
            _colorScheme = colorScheme;

            ToolTipText = StringResources.ResourceManager.GetString(string.Format(CultureInfo.InvariantCulture, "ApplicationColorScheme_{0}_Description", colorScheme.ToString()));
            Style = ActionStyle.ToggleButton;
            ActionGroup = "ApplicationColorScheme";

            Checked = StudioPlatform.Studio.ApplicationLookAndFeel.ColorScheme == _colorScheme;
            StudioPlatform.Studio.ApplicationLookAndFeel.ColorSchemeChanged += new EventHandler(ApplicationLookAndFeel_ColorSchemeChanged);
        }

        public override void Execute()
        {
            // Checked is not set here; only the ColorSchemeChanged handler updates it.
            StudioPlatform.Studio.ApplicationLookAndFeel.ColorScheme = _colorScheme;
        }

        private void ApplicationLookAndFeel_ColorSchemeChanged(object sender, EventArgs e)
        {
            Checked = StudioPlatform.Studio.ApplicationLookAndFeel.ColorScheme == _colorScheme;
        }
    }
}
