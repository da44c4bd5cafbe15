using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.AlignmentEditor.Conditions;
namespace Garletor.TranslationStudio.AlignmentEditor.Actions
{
    /// <summary>
    /// Metadata for going to an alignment, shown at medium size.
    /// </summary>
    internal class GoToAlignmentActionInfo : IActionMetaData
    {
        /// <summary>
        /// Gets the action identifier.
        /// </summary>
        /// <value>
        /// The action identifier.
        /// </value>
        public string Id { get { return "AlignmentEditorView_GoToAlignmentAction"; } }

        /// <summary>
        /// Gets the name of the action.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Text { get { return StringResources.GoToAlignmentAction_Name; } }

        /// <summary>
        /// Gets the description of the action.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string TooltipText { get { return StringResources.GoToAlignmentAction_Description; } }

        /// <summary>
        /// Gets the icon associated with the action.
        /// </summary>
        /// <value>
        /// The icon.
        /// </value>
        public System.Drawing.Icon Icon => ImageResources.GoToAlignmentAction_Icon;

        /// <summary>
        /// Gets the action size (Large or Regular)
        /// </summary>
        public ActionSize Size => ActionSize.Medium;

        /// <summary>
        /// Gets the target command bar site (MenuBar, Toolbar, etc)
        /// </summary>
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Any;

        /// <summary>
        /// Gets the target command bar site identifier.
        /// </summary>
        public string TargetCommandBarSiteId => null;

        public string Category => StringResources.Category_AlignmentEditor;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        /// <summary>
        /// Refers to GoToAlignmentAction, which the host must be able to resolve for this metadata
        /// to work.
        /// </summary>
        public Type ActionType => typeof(GoToAlignmentAction);

        /// <summary>
        /// No declared locations, so placement is left to the host or user.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
