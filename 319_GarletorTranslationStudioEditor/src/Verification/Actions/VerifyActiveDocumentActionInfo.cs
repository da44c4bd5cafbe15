using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.Verification.Actions
{
	/// <summary>
	/// Describes the verify command to the command bar system: its id, localized name and tooltip,
	/// icon, editor category, and the action class it creates. It places a small button on the
	/// command bar with site id "EditorView". The shortcut can be changed and the command is
	/// visible to users.
	/// </summary>
	internal class VerifyActiveDocumentActionInfo : IActionMetaData
	{
		public string Id
		{
			get { return "VerifyActiveDocumentAction"; }
		}

		public string Text
		{
			get { return StringResources.VerifyActiveDocumentAction_Name; }
		}

		public string TooltipText
		{
			get { return StringResources.VerifyActiveDocumentAction_Description; }
		}

		public Icon Icon
		{
			get { return ImageResources.text_ok; }
		}

		public ActionSize Size
		{
			get { return ActionSize.Small; }
		}

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType
		{
			get { return PluginTargetCommandBarSiteType.CommandBar; }
		}

		public string TargetCommandBarSiteId
		{
			get { return "EditorView"; }
		}

		public string Category
		{
			get { return StringResources.Category_Editor; }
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
			// This ties the metadata to the action class, whose default F8 key comes from its own
			// attribute.
			get { return typeof(VerifyActiveDocumentAction); }
		}

		public IEnumerable<IActionLocation> Locations
		{
			// It returns an empty array rather than null, so no extra menu locations are declared.
			get { return Array.Empty<IActionLocation>(); }
		}
	}
}
