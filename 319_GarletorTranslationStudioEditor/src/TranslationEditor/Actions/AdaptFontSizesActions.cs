/*
 * Declares two editor-view menu commands, one that grows font sizes and one that shrinks them,
 * each as a metadata class paired with an action class. Each metadata's ActionType names the
 * action type to create, and both actions pass the editor preferences to their shared base. Each
 * action computes Enabled from the base's AdaptFontSizes flag combined with its own direction
 * check. It does this once in OnInit and again on every UpdateState call, and Execute hands off to
 * the base's grow or shrink method.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
	internal class AdaptFontSizesGrowActionInfo : IActionMetaData
	{
		public string Id => "AdaptFontSizesGrowAction";
		public string Text => StringResources.AdaptFontSizesGrowAction_Name;
		public string TooltipText => StringResources.AdaptFontSizesGrowAction_Description;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Menu;
		public string TargetCommandBarSiteId => "EditorView";
		public string Category => StringResources.Category_Editor;

		public Icon Icon => PluginResources.AdaptFontSizesGrowAction_Icon;

		public ActionSize Size => ActionSize.Normal;

		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		/// <summary>
		/// Links this metadata to the action type that runs the command.
		/// </summary>
		public Type ActionType => typeof(AdaptFontSizesGrowAction);
		/// <summary>
		/// An empty array rather than null, so code that enumerates Locations sees zero entries.
		/// </summary>
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}

	internal sealed class AdaptFontSizesGrowAction : AdaptFontSizesAbstractAction
	{
		public AdaptFontSizesGrowAction(IEditorPreferences editorPreferences)
			: base(editorPreferences) { }

		protected override void OnInit()
		{
			base.OnInit();
			// Sets Enabled right after initialization, so the menu entry reflects the current
			// flags before any later UpdateState call.
			UpdateState();
		}

		public override void Execute()
		{
			GrowFontSize();
		}

		protected override void UpdateState()
		{
			// Both flags must hold: with AdaptFontSizes off, the command stays disabled even when
			// growing is possible.
			Enabled = AdaptFontSizes && CanGrow;
		}
	}

	internal class AdaptFontSizesShrinkActionInfo : IActionMetaData
	{
		public string Id => "AdaptFontSizesShrinkAction";
		public string Text => StringResources.AdaptFontSizesShrinkAction_Name;
		public string TooltipText => StringResources.AdaptFontSizesShrinkAction_Description;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Menu;
		public string TargetCommandBarSiteId => "EditorView";
		public string Category => StringResources.Category_Editor;

		public Icon Icon => PluginResources.AdaptFontSizesShrinkAction_Icon;

		public ActionSize Size => ActionSize.Normal;

		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		/// <summary>
		/// Links this metadata to the shrink action type.
		/// </summary>
		public Type ActionType => typeof(AdaptFontSizesShrinkAction);
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}

	internal sealed class AdaptFontSizesShrinkAction : AdaptFontSizesAbstractAction
	{
		public AdaptFontSizesShrinkAction(IEditorPreferences editorPreferences)
			: base(editorPreferences) { }

		protected override void OnInit()
		{
			base.OnInit();
			UpdateState();
		}

		public override void Execute()
		{
			ShrinkFontSize();
		}

		protected override void UpdateState()
		{
			// Mirrors the grow rule, with CanShrink in place of CanGrow.
			Enabled = AdaptFontSizes && CanShrink;
		}
	}
}
