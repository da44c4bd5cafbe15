/*
 * Describes the Custom2 quick-tag command to the command-bar system: its id, resource-backed label
 * and tooltip, default quick-tag icon, small size, editor site and quick-tag category. ActionType
 * links this description to Custom2Action, and Locations places its button in the home ribbon's
 * quick-insert group right after the item with id SoftBreak.
 */
using System;
using System.Collections.Generic;

using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;


namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
	public class Custom2ActionInfo : IActionMetaData
	{
		#region IActionMetaData Implementation

		/// <summary>
		/// Other entries use this id as an anchor: Custom9ActionInfo sets InsertAfter to "Custom2",
		/// so renaming this value moves that button too.
		/// </summary>
		public string Id => "Custom2";

        public string Text => StringResources.QuickTagCustom2_Name;

        public string TooltipText => StringResources.QuickTagCustom2_Name;

        public System.Drawing.Icon Icon => ImageResources.quickTagDefault;

        public ActionSize Size => ActionSize.Small;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Editor;

        public string TargetCommandBarSiteId => "EditorView";

        public string Category => StringResources.Category_Editor_QuickTags;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(Custom2Action);

        public IEnumerable<IActionLocation> Locations
		{
			get
			{
				var list = new List<IActionLocation>();
				list.Add(new RibbonGroupLocation { Path = "TranslationStudio.HomeRibbon/QuickInsertRibbonGroup", InsertAfter = "SoftBreak" });
				return list;
			}
		}

		#endregion
	}
}
