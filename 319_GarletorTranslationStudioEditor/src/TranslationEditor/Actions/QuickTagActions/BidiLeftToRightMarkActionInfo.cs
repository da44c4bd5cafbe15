/*
 * Describes the left-to-right mark action to the command bar framework: its id, captions, icon,
 * category and the action type to create. It places the action in the home ribbon's formatting
 * group. The icon is the same LRM resource that the handler's icon map uses.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
	internal class BidiLeftToRightMarkActionInfo : IActionMetaData
	{
		public string Id => "LeftToRightMark";

		public string Text => StringResources.QuickTagLeftToRightMarkAction_Name;

		public string TooltipText => StringResources.QuickTagLeftToRightMarkAction_Name;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.CommandBar;

		public string TargetCommandBarSiteId => "EditorView";

		public string Category => StringResources.Category_Editor_QuickTags;

		public Icon Icon => ImageResources.quickTagLRM;

		public ActionSize Size => ActionSize.Small;

		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		public Type ActionType => typeof(BidiLeftToRightMarkAction);

		public IEnumerable<IActionLocation> Locations
		{
			get
			{
				var locations = new List<IActionLocation>();
				// The action goes directly after the Superscript entry in the formatting group. A
				// new list is built on each read of Locations.
				var quickTagRibbonGroupLocation = new RibbonGroupLocation
				{
					Path = "TranslationStudio.HomeRibbon/FormattingRibbonGroup",
					InsertAfter = "Superscript"
				};

				locations.Add(quickTagRibbonGroupLocation);
				return locations;
			}
		}

		public BidiLeftToRightMarkActionInfo() { }
	}
}
