/*
 * Static description of the select-previous action, identical to the select-next metadata except
 * for its Id, Text and ActionType. It uses the Window category, has no tooltip or icon, is normal
 * size, declares no command bar site or locations, and has a user-changeable shortcut.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;


namespace Garletor.Desktop.Platform
{
    internal class SelectPreviousViewPartActionMetaData : IActionMetaData
    {
		#region IActionMetaData Members

		public string Id
		{
			// The Id string matches the name of the action class returned by ActionType.
			get { return "SelectPreviousViewPartAction"; }
		}

		public string Text
		{
			get { return StringResources.SelectPreviousViewPartAction_Text; }
		}

		public string TooltipText
		{
			get { return string.Empty; }
		}

		public Icon Icon
		{
			get { return null; }
		}

		public ActionSize Size
		{
			get { return ActionSize.Normal; }
		}

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType
		{
			get { return PluginTargetCommandBarSiteType.None; }
		}

		public string TargetCommandBarSiteId
		{
			get { return null; }
		}

		public string Category
		{
			get { return StringResources.Category_Window; }
		}

		public bool CanChangeShortcut
		{
			get { return true; }
		}

		public bool VisibleToUsers
		{
			get { return true; }
		}

		public Type ActionType
		{
			get { return typeof(SelectPreviousViewPartAction); }
		}

		public IEnumerable<IActionLocation> Locations
		{
			// Array.Empty returns a shared zero-length array, so an empty list needs no allocation
			// per call.
			get { return Array.Empty<IActionLocation>(); }
		}
		
		#endregion
	}
}
