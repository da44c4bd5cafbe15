/*
 * Declares the editor-view command that deletes the current translation unit, together with its
 * registration data. The action class adds no members, so its behaviour comes entirely from
 * RetargetableAction. The ShortcutAttribute supplies the default key binding, and users may change
 * it because CanChangeShortcut returns true.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions
{
    class RetargetableDeleteCurrentTranslationUnitActionInfo : IActionMetaData
    {
        #region IActionMetaData Members

        public string Id
        {
            get
            {
                // This is the host's key for the command. Unlike the class names, it has no
                // "Retargetable" prefix.
                return "DeleteCurrentTranslationUnitAction";
            }

        }

        public string Text
        {
            get
            {
                return StringResources.DeleteCurrentTranslationUnitAction_Name;
            }
        }
        public string TooltipText
        {
            get
            {
                return StringResources.DeleteCurrentTranslationUnitAction_Description;
            }
        }

        public Icon Icon
        {
            get
            {
                return ImageResources.DeleteTranslationUnit;
            }
        }

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType
        {
            get
            {
                return PluginTargetCommandBarSiteType.Editor;
            }
        }

        public string TargetCommandBarSiteId
        {
            get
            {
                // Places the button on the main editor view's command bar rather than in a
                // dockable window.
                return "EditorView";
            }
        }
        public string Category
        {
            get
            {
                return StringResources.Category_Editor_TMWindow;
                
            }
        }
        public bool CanChangeShortcut
        {
            get
            {
                return true;
            }
        }
        public bool VisibleToUsers => true;

        public Type ActionType => typeof(RetargetableDeleteCurrentTranslationUnitAction);

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();

        public ActionSize Size => ActionSize.SmallOnly;

        #endregion
    }


    /// <summary>
    /// The key flags are combined with bitwise OR into a single binding value. Changing any one
    /// flag changes the default shortcut.
    /// </summary>
    [ShortcutAttribute(Keys.Back | Keys.Space | Keys.RButton | Keys.MButton | Keys.Control)]
    class RetargetableDeleteCurrentTranslationUnitAction : RetargetableAction
    {

    }
}
