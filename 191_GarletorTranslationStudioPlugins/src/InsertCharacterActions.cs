/*
 * Defines nine ribbon actions, each tied to one shortcut button slot of CharMapViewModel.Current,
 * numbered 0 to 8, that insert that slot's character in its font. The shared base class fetches
 * the slot's config once, redraws the button icon whenever the config raises Changed, and hides
 * the action while the slot holds no character. Enabled follows the editor's active document, as
 * with the main insert action. The subclasses differ only in slot index, ribbon order and shortcut
 * keys, with the order running from 110 down to 102 as the index rises.
 */
using System;
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi.Internal;
using Forms = System.Windows.Forms;

namespace Garletor.TranslationStudio.Plugins.Symbols
{
	/// <summary>
	/// Has no Action attribute itself; each subclass supplies the slot index through its
	/// constructor.
	/// </summary>
	class AbstractInsertCharacterShortcutAction : AbstractAction
	{
		CharMapShortcutButtonConfig _config;

		public AbstractInsertCharacterShortcutAction(int index)
		{
            // The config object is held for the action's lifetime, and its Changed event drives
            // every later icon and visibility update.
            _config = CharMapViewModel.Current.GetButtonConfig(index);
            _config.Changed += _config_Changed;
            // Run once here so the button has an icon and visibility before any change occurs.
            UpdateProperties();
		}

		void _config_Changed(object sender, EventArgs e)
		{
			UpdateProperties();
		}

		void UpdateProperties()
		{
			// Each CreateIcon call makes a new native icon, so the old one is released before it
			// is replaced.
			if (Icon != null)
			{
				Icon.Dispose();
			}

			Icon = new CharacterIcon(_config.Character, _config.FontFamily).CreateIcon();
			// Available, not Enabled, follows the character, so empty slots are hidden instead of
			// greyed out, while Enabled is left to UpdateEnabled.
			Available = !String.IsNullOrEmpty(_config.Character);
		}

        public override void Initialize()
        {
            var editorController = ApplicationHost<TelvoDexApplication>.Application.GetController<EditorController>();
            // The lambda is never unsubscribed, so this handler stays attached for as long as the
            // controller lives.
            editorController.ActiveDocumentChanged += (sender, e) => UpdateEnabled();
            UpdateEnabled();
        }

        private void UpdateEnabled()
        {
            var editorController = ApplicationHost<TelvoDexApplication>.Application.GetController<EditorController>();
            Enabled = (editorController.ActiveDocument != null);
        }

		protected override void Execute()
		{
            // Reads the config at execution time, so a character changed after construction is the
            // one inserted.
            CharMapViewModel.Current.InsertCharacter(_config.Character, _config.FontFamily, true);
		}
	}

    /// <summary>
    /// The Icon name is empty because UpdateProperties sets Icon in code. In the Shortcut, Keys
    /// values are OR-ed into one key code: LButton 1, ShiftKey 16 and Space 32 give 49, which is
    /// Keys.D1, so Alt+Shift+1 inserts slot 0.
    /// </summary>
    [Action("Plugin.Symbols.InsertCharacterShortcutAction1", typeof(EditorController), Name = "InsertCharacterShortcutAction1_Name",
        Icon = "", Description = "InsertCharacterShortcutAction1_Description")]
    [ActionLayout(typeof(CharMapRibbonGroup), 110, DisplayType.Small)]
    [Shortcut(Forms.Keys.LButton | Forms.Keys.ShiftKey | Forms.Keys.Space | Forms.Keys.Shift | Forms.Keys.Alt)]
	class InsertCharacterShortcutAction1 : AbstractInsertCharacterShortcutAction
	{
		public InsertCharacterShortcutAction1()
            : base(0)
		{
		}
	}

    /// <summary>
    /// RButton 2 plus 16 and 32 gives 50, Keys.D2, so Alt+Shift+2 inserts slot 1.
    /// </summary>
    [Action("Plugin.Symbols.InsertCharacterShortcutAction2", typeof(EditorController), Name = "InsertCharacterShortcutAction2_Name",
        Icon = "", Description = "InsertCharacterShortcutAction2_Description")]
    [ActionLayout(typeof(CharMapRibbonGroup), 109, DisplayType.Small)]
    [Shortcut(Forms.Keys.RButton | Forms.Keys.ShiftKey | Forms.Keys.Space | Forms.Keys.Shift | Forms.Keys.Alt)]
	class InsertCharacterShortcutAction2 : AbstractInsertCharacterShortcutAction
	{
		public InsertCharacterShortcutAction2()
            : base(1)
		{
		}
	}

    /// <summary>
    /// 1 + 2 + 16 + 32 = 51, Keys.D3, for slot 2.
    /// </summary>
    [Action("Plugin.Symbols.InsertCharacterShortcutAction3", typeof(EditorController), Name = "InsertCharacterShortcutAction3_Name",
        Icon = "", Description = "InsertCharacterShortcutAction3_Description")]
    [ActionLayout(typeof(CharMapRibbonGroup), 108, DisplayType.Small)]
    [Shortcut(Forms.Keys.LButton | Forms.Keys.RButton | Forms.Keys.ShiftKey | Forms.Keys.Space | Forms.Keys.Shift | Forms.Keys.Alt)]
    class InsertCharacterShortcutAction3 : AbstractInsertCharacterShortcutAction
	{
		public InsertCharacterShortcutAction3()
			: base(2)
		{
		}
	}

    /// <summary>
    /// MButton 4 plus 48 gives 52, Keys.D4, for slot 3.
    /// </summary>
    [Action("Plugin.Symbols.InsertCharacterShortcutAction4", typeof(EditorController), Name = "InsertCharacterShortcutAction4_Name",
        Icon = "", Description = "InsertCharacterShortcutAction4_Description")]
    [ActionLayout(typeof(CharMapRibbonGroup), 107, DisplayType.Small)]
    [Shortcut(Forms.Keys.MButton | Forms.Keys.ShiftKey | Forms.Keys.Space | Forms.Keys.Shift | Forms.Keys.Alt)]
	class InsertCharacterShortcutAction4 : AbstractInsertCharacterShortcutAction
	{
		public InsertCharacterShortcutAction4()
			: base(3)
		{
		}
	}

    /// <summary>
    /// 1 + 4 + 48 = 53, Keys.D5, for slot 4.
    /// </summary>
    [Action("Plugin.Symbols.InsertCharacterShortcutAction5", typeof(EditorController), Name = "InsertCharacterShortcutAction5_Name",
        Icon = "", Description = "InsertCharacterShortcutAction5_Description")]
    [ActionLayout(typeof(CharMapRibbonGroup), 106, DisplayType.Small)]
    [Shortcut(Forms.Keys.LButton | Forms.Keys.MButton | Forms.Keys.ShiftKey | Forms.Keys.Space | Forms.Keys.Shift | Forms.Keys.Alt)]
	class InsertCharacterShortcutAction5 : AbstractInsertCharacterShortcutAction
	{
		public InsertCharacterShortcutAction5()
			: base(4)
		{
		}
	}

    /// <summary>
    /// 2 + 4 + 48 = 54, Keys.D6, for slot 5.
    /// </summary>
    [Action("Plugin.Symbols.InsertCharacterShortcutAction6", typeof(EditorController), Name = "InsertCharacterShortcutAction6_Name",
        Icon = "", Description = "InsertCharacterShortcutAction6_Description")]
    [ActionLayout(typeof(CharMapRibbonGroup), 105, DisplayType.Small)]
    [Shortcut(Forms.Keys.RButton | Forms.Keys.MButton | Forms.Keys.ShiftKey | Forms.Keys.Space | Forms.Keys.Shift | Forms.Keys.Alt)]
	class InsertCharacterShortcutAction6 : AbstractInsertCharacterShortcutAction
	{
		public InsertCharacterShortcutAction6()
			: base(5)
		{
		}
	}

    /// <summary>
    /// 1 + 2 + 4 + 48 = 55, Keys.D7, for slot 6.
    /// </summary>
    [Action("Plugin.Symbols.InsertCharacterShortcutAction7", typeof(EditorController), Name = "InsertCharacterShortcutAction7_Name",
        Icon = "", Description = "InsertCharacterShortcutAction7_Description")]
    [ActionLayout(typeof(CharMapRibbonGroup), 104, DisplayType.Small)]
    [Shortcut(Forms.Keys.LButton | Forms.Keys.RButton | Forms.Keys.MButton | Forms.Keys.ShiftKey | Forms.Keys.Space | Forms.Keys.Shift | Forms.Keys.Alt)]
	class InsertCharacterShortcutAction7 : AbstractInsertCharacterShortcutAction
	{
		public InsertCharacterShortcutAction7()
			: base(6)
		{
		}
	}

    /// <summary>
    /// Back is 8, so 8 + 48 = 56, Keys.D8, for slot 7.
    /// </summary>
    [Action("Plugin.Symbols.InsertCharacterShortcutAction8", typeof(EditorController), Name = "InsertCharacterShortcutAction8_Name",
        Icon = "", Description = "InsertCharacterShortcutAction8_Description")]
    [ActionLayout(typeof(CharMapRibbonGroup), 103, DisplayType.Small)]
    [Shortcut(Forms.Keys.Back | Forms.Keys.ShiftKey | Forms.Keys.Space | Forms.Keys.Shift | Forms.Keys.Alt)]
	class InsertCharacterShortcutAction8 : AbstractInsertCharacterShortcutAction
	{
		public InsertCharacterShortcutAction8()
            : base(7)
		{
		}
	}

    /// <summary>
    /// 1 + 8 + 48 = 57, Keys.D9, for slot 8, the highest index these actions use.
    /// </summary>
    [Action("Plugin.Symbols.InsertCharacterShortcutAction9", typeof(EditorController), Name = "InsertCharacterShortcutAction9_Name",
        Icon = "", Description = "InsertCharacterShortcutAction9_Description")]
    [ActionLayout(typeof(CharMapRibbonGroup), 102, DisplayType.Small)]
    [Shortcut(Forms.Keys.LButton | Forms.Keys.Back | Forms.Keys.ShiftKey | Forms.Keys.Space | Forms.Keys.Shift | Forms.Keys.Alt)]
	class InsertCharacterShortcutAction9 : AbstractInsertCharacterShortcutAction
    {
        public InsertCharacterShortcutAction9()
            : base(8)
        {
        }
	}
}
