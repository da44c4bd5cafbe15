/*
 * Static metadata that registers DeleteAllMessagesAction. ActionType names the class to create,
 * and the site type and site id place the action in the messages view part's actions bar.
 * Locations is empty, the action is visible to users, and its shortcut can be changed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.Messages.Actions;

internal class DeleteAllMessagesActionInfo : IActionMetaData
{
	public string Id => "DeleteAllMessagesAction";

	public string Text => StringResources.DeleteAllMessagesAction;

	public string TooltipText => StringResources.MessagesDeleteAllTooltip;

	public Icon Icon => ImageResources.Messages_DeleteAll;

	public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ActionsBarSiteView;

	public string TargetCommandBarSiteId => "EditorView.MessagesViewPart";

	public string Category => StringResources.Category_Editor;

	public bool CanChangeShortcut => true;

	public bool VisibleToUsers => true;

	public Type ActionType => typeof(DeleteAllMessagesAction);

	public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();

	public ActionSize Size => ActionSize.Default;
}
