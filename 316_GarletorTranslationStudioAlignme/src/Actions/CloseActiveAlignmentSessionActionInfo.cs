using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.AlignmentEditor.Conditions;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions
{
    /// <summary>
    /// Metadata for closing the active alignment session. The Id string is the key under which the
    /// command is registered, so changing it detaches any saved shortcut or placement bound to it.
    /// </summary>
    internal class CloseActiveAlignmentSessionActionInfo : IActionMetaData
    {
        /// <summary>
        /// Gets the action identifier.
        /// </summary>
        /// <value>
        /// The action identifier.
        /// </value>
        public string Id { get { return "AlignmentEditorView_CloseActiveAlignmentSessionAction"; } }

        /// <summary>
        /// Gets the name of the action.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Text { get { return StringResources.CloseActiveAlignmentSessionAction_Name; } }

        /// <summary>
        /// Gets the description of the action.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string TooltipText { get { return StringResources.CloseActiveAlignmentSessionAction_Description; } }

        /// <summary>
        /// Gets the icon associated with the action.
        /// </summary>
        /// <value>
        /// The icon.
        /// </value>
        public System.Drawing.Icon Icon => ImageResources.CloseActiveAlignmentSessionAction_Icon;

        /// <summary>
        /// Gets the action size (Large or Regular)
        /// </summary>
        public ActionSize Size => default(ActionSize);

        /// <summary>
        /// Gets the target command bar site (MenuBar, Toolbar, etc)
        /// </summary>
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Any;

        /// <summary>
        /// Gets the target command bar site identifier.
        /// </summary>
        public string TargetCommandBarSiteId => null;

        /// <summary>
        /// Groups this command with the other alignment editor commands wherever commands are
        /// listed by category.
        /// </summary>
        public string Category => StringResources.Category_AlignmentEditor;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        /// <summary>
        /// Names the action class the host creates for this metadata; that type must exist and
        /// derive from the host's action base.
        /// </summary>
        public Type ActionType => typeof(CloseActiveAlignmentSessionAction);

        /// <summary>
        /// No fixed locations are declared, so the command only appears where the host or user
        /// places it.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
