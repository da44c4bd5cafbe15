/*
 * Describes the ribbon command that opens a package. It has a fixed id, resource-backed text,
 * tooltip and icon, and a ribbon-sized button, and it stands for the OpenPackageAction type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Packaging.Actions
{
	internal class OpenPackageActionInfo : IActionMetaData
	{
		/// <summary>
		/// MEF composes this through the empty importing constructor, and nothing needs setting up
		/// because every property returns a fixed value.
		/// </summary>
		[ImportingConstructor]
		public OpenPackageActionInfo()
		{
		}

		public string Id => "OpenPackageAction";
		public string Text => StringResources.OpenPackageAction_Name;
		public string TooltipText => StringResources.OpenPackageAction_Description;
		public System.Drawing.Icon Icon => ImageResources.OpenPackage_Icon;
		public ActionSize Size => ActionSize.RibbonSize;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;
		public string TargetCommandBarSiteId => string.Empty;
		public string Category => StringResources.Category_Projects;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public Type ActionType => typeof(OpenPackageAction);
		/// <summary>
		/// Array.Empty returns a shared empty array, so this command declares no extra menu
		/// locations.
		/// </summary>
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}
}
