/*
 * Declares the command-bar metadata for the retrofit update-project-file action, pointing at
 * RetrofitUpdateProjectFileAction. It gives the name and description resources, icon, normal size
 * and the alignment editor category. Like the other menu entries here, it targets a menu or
 * toolbar and leaves the site id null.
 */
using System;
using System.Collections.Generic;

using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions
{
	internal class RetrofitUpdateProjectFileActionInfo : IActionMetaData
	{
		#region Properties
		public string Id => "AlignmentEditorView_RetrofitUpdateProjectFileAction";

		public string Text => StringResources.RetrofitUpdateProjectFileAlignmentSessionAction_Name;

		public string TooltipText => StringResources.RetrofitUpdateProjectFileAlignmentSessionAction_Description;

		public System.Drawing.Icon Icon => ImageResources.Retrofit_UpdateGarletorXliffIcon;

		public ActionSize Size => ActionSize.Normal;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.MenuOrToolbar;

		public string TargetCommandBarSiteId => null;

		public string Category => StringResources.Category_AlignmentEditor;

		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		public Type ActionType => typeof(RetrofitUpdateProjectFileAction);

		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();

		#endregion
	}

}
