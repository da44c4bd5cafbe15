/*
 * Binds nine keyboard shortcuts, Alt+Shift+1 to Alt+Shift+9, to the character map's shortcut
 * buttons by position. Each shortcut is a pair: a metadata class that places the action on the
 * editor ribbon as a small button and names its type, and an action class whose constructor hands
 * the base a zero-based index. The base looks up the button at that index in the shared repository
 * on every read, so adding, removing or reordering buttons changes what each shortcut inserts, and
 * its collection-changed handler refreshes availability. Inserting goes through CharMapViewModel,
 * the view model type the character map window is built on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Telemetry;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor;

namespace Garletor.TranslationStudio.Editor.Symbols
{
	/// <summary>
	/// Base of the nine shortcut buttons of the character map: each inserts the character of its button (by position
	/// among the repository's buttons, the newest first) into the active target segment; it is available while its
	/// button has a character.
	/// </summary>
	internal abstract class AbstractInsertCharacterShortcutAction : AbstractActiveDocumentEditingViewAction
	{
		/// <summary>
		/// Zero-based position in ButtonConfigs: 0 for shortcut 1 up to 8 for shortcut 9.
		/// </summary>
		private readonly int _index;
		private readonly ICharMapRepository _charMapRepository;
		private readonly ITelemetryService _telemetryService;

		/// <summary>
		/// The action Id is built from index + 1, so index 0 gives InsertCharacterShortcutAction1,
		/// the same Id its metadata class declares; the two must stay in step.
		/// </summary>
		protected AbstractInsertCharacterShortcutAction(int index, string text, IEditorService editorService, ICharMapRepository charMapRepository, ITelemetryService telemetryService)
			: base("InsertCharacterShortcutAction" + (index + 1), text, editorService)
		{
			_index = index;
			_charMapRepository = charMapRepository;
			_telemetryService = telemetryService;
			// Any add, remove, replace, move or reset of the shared button list reruns
			// UpdateAction, so Available follows the buttons.
			_charMapRepository.ButtonConfigs.CollectionChanged += (sender, e) => UpdateAction();
		}

		/// <summary>
		/// The character of this action's button, or null when there are fewer buttons.
		/// </summary>
		public string Character => _charMapRepository.ButtonConfigs.ElementAtOrDefault(_index)?.Character;

		/// <summary>
		/// Available is set after the base update and depends only on the button: with three
		/// buttons, ElementAtOrDefault returns null for indexes 3 to 8, so shortcuts 4 to 9 are
		/// unavailable while 1 to 3 are available as long as their characters are not empty.
		/// </summary>
		protected override void UpdateAction()
		{
			base.UpdateAction();
			Available = !string.IsNullOrEmpty(Character);
		}

		protected override bool IsActionEnabled()
		{
			// Enabled needs the base conditions, a side by side editing view and a character, so
			// an entry whose Character is empty leaves its shortcut disabled even though the entry
			// exists.
			return base.IsActionEnabled() && ActiveEditingView is SideBySideDocumentEditingView && !string.IsNullOrEmpty(Character);
		}

		public override void Execute()
		{
			// Character is read once, so the check and the insert use the same value even if the
			// list changes between them.
			var character = Character;
			// The same conditions as IsActionEnabled are checked again, so a call while they fail
			// inserts nothing.
			if (!string.IsNullOrEmpty(character) && ActiveEditingView is SideBySideDocumentEditingView)
			{
				// A new view model is made for each insert, over the same repository and a new
				// EditorInteractionService for the editor; its InsertCharacter does the insertion.
				new CharMapViewModel(_charMapRepository, new EditorInteractionService(EditorService), _telemetryService).InsertCharacter(character);
			}
		}
	}

	/// <summary>
	/// Registers shortcut 1 as a small ribbon button of the editor view with no further locations;
	/// ActionType names InsertCharacterShortcutAction1 and the Id matches the one the base builds
	/// from index 0.
	/// </summary>
	internal class InsertCharacterShortcutAction1Info : IActionMetaData
	{
		public string Id => "InsertCharacterShortcutAction1";
		public string Text => StringResources.InsertCharacterShortcutAction1_Name;
		public string TooltipText => StringResources.InsertCharacterShortcutAction1_Description;
		public Icon Icon => ImageResources.charmap;
		public ActionSize Size => ActionSize.Small;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;
		public string TargetCommandBarSiteId => "EditorView";
		public string Category => StringResources.Category_Editor;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public Type ActionType => typeof(InsertCharacterShortcutAction1);
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}

	/// <summary>
	/// Alt+Shift+1 inserts the first button's character; CanChangeShortcut in the metadata lets the
	/// user assign another key.
	/// </summary>
	[Shortcut(Keys.D1 | Keys.Shift | Keys.Alt)]
	internal class InsertCharacterShortcutAction1 : AbstractInsertCharacterShortcutAction
	{
		/// <summary>
		/// Index 0 selects the first entry of ButtonConfigs.
		/// </summary>
		public InsertCharacterShortcutAction1(IEditorService editorService, ICharMapRepository charMapRepository, ITelemetryService telemetryService)
			: base(0, StringResources.InsertCharacterShortcutAction1_Name, editorService, charMapRepository, telemetryService)
		{
		}
	}

	/// <summary>
	/// Metadata of shortcut 2: the same ribbon placement as shortcut 1, with its own name and
	/// description resources and ActionType InsertCharacterShortcutAction2.
	/// </summary>
	internal class InsertCharacterShortcutAction2Info : IActionMetaData
	{
		public string Id => "InsertCharacterShortcutAction2";
		public string Text => StringResources.InsertCharacterShortcutAction2_Name;
		public string TooltipText => StringResources.InsertCharacterShortcutAction2_Description;
		public Icon Icon => ImageResources.charmap;
		public ActionSize Size => ActionSize.Small;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;
		public string TargetCommandBarSiteId => "EditorView";
		public string Category => StringResources.Category_Editor;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public Type ActionType => typeof(InsertCharacterShortcutAction2);
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}

	/// <summary>
	/// Alt+Shift+2 inserts the second button's character.
	/// </summary>
	[Shortcut(Keys.D2 | Keys.Shift | Keys.Alt)]
	internal class InsertCharacterShortcutAction2 : AbstractInsertCharacterShortcutAction
	{
		/// <summary>
		/// Index 1: with only one button, ElementAtOrDefault returns null and this action is
		/// unavailable.
		/// </summary>
		public InsertCharacterShortcutAction2(IEditorService editorService, ICharMapRepository charMapRepository, ITelemetryService telemetryService)
			: base(1, StringResources.InsertCharacterShortcutAction2_Name, editorService, charMapRepository, telemetryService)
		{
		}
	}

	/// <summary>
	/// Metadata of shortcut 3; its Id must equal the base's "InsertCharacterShortcutAction" + (2 +
	/// 1).
	/// </summary>
	internal class InsertCharacterShortcutAction3Info : IActionMetaData
	{
		public string Id => "InsertCharacterShortcutAction3";
		public string Text => StringResources.InsertCharacterShortcutAction3_Name;
		public string TooltipText => StringResources.InsertCharacterShortcutAction3_Description;
		public Icon Icon => ImageResources.charmap;
		public ActionSize Size => ActionSize.Small;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;
		public string TargetCommandBarSiteId => "EditorView";
		public string Category => StringResources.Category_Editor;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public Type ActionType => typeof(InsertCharacterShortcutAction3);
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}

	/// <summary>
	/// Alt+Shift+3 maps to the third button.
	/// </summary>
	[Shortcut(Keys.D3 | Keys.Shift | Keys.Alt)]
	internal class InsertCharacterShortcutAction3 : AbstractInsertCharacterShortcutAction
	{
		/// <summary>
		/// Index 2, the third entry of ButtonConfigs.
		/// </summary>
		public InsertCharacterShortcutAction3(IEditorService editorService, ICharMapRepository charMapRepository, ITelemetryService telemetryService)
			: base(2, StringResources.InsertCharacterShortcutAction3_Name, editorService, charMapRepository, telemetryService)
		{
		}
	}

	/// <summary>
	/// Metadata of shortcut 4, pointing at InsertCharacterShortcutAction4.
	/// </summary>
	internal class InsertCharacterShortcutAction4Info : IActionMetaData
	{
		public string Id => "InsertCharacterShortcutAction4";
		public string Text => StringResources.InsertCharacterShortcutAction4_Name;
		public string TooltipText => StringResources.InsertCharacterShortcutAction4_Description;
		public Icon Icon => ImageResources.charmap;
		public ActionSize Size => ActionSize.Small;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;
		public string TargetCommandBarSiteId => "EditorView";
		public string Category => StringResources.Category_Editor;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public Type ActionType => typeof(InsertCharacterShortcutAction4);
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}

	/// <summary>
	/// Alt+Shift+4 maps to the fourth button.
	/// </summary>
	[Shortcut(Keys.D4 | Keys.Shift | Keys.Alt)]
	internal class InsertCharacterShortcutAction4 : AbstractInsertCharacterShortcutAction
	{
		/// <summary>
		/// Index 3; available once the list holds at least four buttons and the fourth has a
		/// character.
		/// </summary>
		public InsertCharacterShortcutAction4(IEditorService editorService, ICharMapRepository charMapRepository, ITelemetryService telemetryService)
			: base(3, StringResources.InsertCharacterShortcutAction4_Name, editorService, charMapRepository, telemetryService)
		{
		}
	}

	/// <summary>
	/// Metadata of shortcut 5, with the shared charmap icon and the editor category.
	/// </summary>
	internal class InsertCharacterShortcutAction5Info : IActionMetaData
	{
		public string Id => "InsertCharacterShortcutAction5";
		public string Text => StringResources.InsertCharacterShortcutAction5_Name;
		public string TooltipText => StringResources.InsertCharacterShortcutAction5_Description;
		public Icon Icon => ImageResources.charmap;
		public ActionSize Size => ActionSize.Small;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;
		public string TargetCommandBarSiteId => "EditorView";
		public string Category => StringResources.Category_Editor;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public Type ActionType => typeof(InsertCharacterShortcutAction5);
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}

	/// <summary>
	/// Alt+Shift+5 maps to the fifth button.
	/// </summary>
	[Shortcut(Keys.D5 | Keys.Shift | Keys.Alt)]
	internal class InsertCharacterShortcutAction5 : AbstractInsertCharacterShortcutAction
	{
		/// <summary>
		/// Index 4, so the base builds the Id InsertCharacterShortcutAction5.
		/// </summary>
		public InsertCharacterShortcutAction5(IEditorService editorService, ICharMapRepository charMapRepository, ITelemetryService telemetryService)
			: base(4, StringResources.InsertCharacterShortcutAction5_Name, editorService, charMapRepository, telemetryService)
		{
		}
	}

	/// <summary>
	/// Metadata of shortcut 6, a small ribbon button in the editor view.
	/// </summary>
	internal class InsertCharacterShortcutAction6Info : IActionMetaData
	{
		public string Id => "InsertCharacterShortcutAction6";
		public string Text => StringResources.InsertCharacterShortcutAction6_Name;
		public string TooltipText => StringResources.InsertCharacterShortcutAction6_Description;
		public Icon Icon => ImageResources.charmap;
		public ActionSize Size => ActionSize.Small;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;
		public string TargetCommandBarSiteId => "EditorView";
		public string Category => StringResources.Category_Editor;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public Type ActionType => typeof(InsertCharacterShortcutAction6);
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}

	/// <summary>
	/// Alt+Shift+6 maps to the sixth button.
	/// </summary>
	[Shortcut(Keys.D6 | Keys.Shift | Keys.Alt)]
	internal class InsertCharacterShortcutAction6 : AbstractInsertCharacterShortcutAction
	{
		/// <summary>
		/// Index 5, the sixth entry.
		/// </summary>
		public InsertCharacterShortcutAction6(IEditorService editorService, ICharMapRepository charMapRepository, ITelemetryService telemetryService)
			: base(5, StringResources.InsertCharacterShortcutAction6_Name, editorService, charMapRepository, telemetryService)
		{
		}
	}

	/// <summary>
	/// Metadata of shortcut 7, pointing at InsertCharacterShortcutAction7.
	/// </summary>
	internal class InsertCharacterShortcutAction7Info : IActionMetaData
	{
		public string Id => "InsertCharacterShortcutAction7";
		public string Text => StringResources.InsertCharacterShortcutAction7_Name;
		public string TooltipText => StringResources.InsertCharacterShortcutAction7_Description;
		public Icon Icon => ImageResources.charmap;
		public ActionSize Size => ActionSize.Small;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;
		public string TargetCommandBarSiteId => "EditorView";
		public string Category => StringResources.Category_Editor;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public Type ActionType => typeof(InsertCharacterShortcutAction7);
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}

	/// <summary>
	/// Alt+Shift+7 maps to the seventh button.
	/// </summary>
	[Shortcut(Keys.D7 | Keys.Shift | Keys.Alt)]
	internal class InsertCharacterShortcutAction7 : AbstractInsertCharacterShortcutAction
	{
		/// <summary>
		/// Index 6; with six buttons or fewer this action stays unavailable.
		/// </summary>
		public InsertCharacterShortcutAction7(IEditorService editorService, ICharMapRepository charMapRepository, ITelemetryService telemetryService)
			: base(6, StringResources.InsertCharacterShortcutAction7_Name, editorService, charMapRepository, telemetryService)
		{
		}
	}

	/// <summary>
	/// Metadata of shortcut 8, pointing at InsertCharacterShortcutAction8.
	/// </summary>
	internal class InsertCharacterShortcutAction8Info : IActionMetaData
	{
		public string Id => "InsertCharacterShortcutAction8";
		public string Text => StringResources.InsertCharacterShortcutAction8_Name;
		public string TooltipText => StringResources.InsertCharacterShortcutAction8_Description;
		public Icon Icon => ImageResources.charmap;
		public ActionSize Size => ActionSize.Small;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;
		public string TargetCommandBarSiteId => "EditorView";
		public string Category => StringResources.Category_Editor;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public Type ActionType => typeof(InsertCharacterShortcutAction8);
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}

	/// <summary>
	/// Alt+Shift+8 maps to the eighth button.
	/// </summary>
	[Shortcut(Keys.D8 | Keys.Shift | Keys.Alt)]
	internal class InsertCharacterShortcutAction8 : AbstractInsertCharacterShortcutAction
	{
		/// <summary>
		/// Index 7, the eighth entry of ButtonConfigs.
		/// </summary>
		public InsertCharacterShortcutAction8(IEditorService editorService, ICharMapRepository charMapRepository, ITelemetryService telemetryService)
			: base(7, StringResources.InsertCharacterShortcutAction8_Name, editorService, charMapRepository, telemetryService)
		{
		}
	}

	/// <summary>
	/// Metadata of the last shortcut, 9, pointing at InsertCharacterShortcutAction9.
	/// </summary>
	internal class InsertCharacterShortcutAction9Info : IActionMetaData
	{
		public string Id => "InsertCharacterShortcutAction9";
		public string Text => StringResources.InsertCharacterShortcutAction9_Name;
		public string TooltipText => StringResources.InsertCharacterShortcutAction9_Description;
		public Icon Icon => ImageResources.charmap;
		public ActionSize Size => ActionSize.Small;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;
		public string TargetCommandBarSiteId => "EditorView";
		public string Category => StringResources.Category_Editor;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public Type ActionType => typeof(InsertCharacterShortcutAction9);
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}

	/// <summary>
	/// Alt+Shift+9 maps to the ninth button; none of these actions reads a button past the ninth.
	/// </summary>
	[Shortcut(Keys.D9 | Keys.Shift | Keys.Alt)]
	internal class InsertCharacterShortcutAction9 : AbstractInsertCharacterShortcutAction
	{
		/// <summary>
		/// Index 8, the highest index any of these shortcuts reads.
		/// </summary>
		public InsertCharacterShortcutAction9(IEditorService editorService, ICharMapRepository charMapRepository, ITelemetryService telemetryService)
			: base(8, StringResources.InsertCharacterShortcutAction9_Name, editorService, charMapRepository, telemetryService)
		{
		}
	}
}
