/*
 * Declares the editor-view command that edits the current translation unit, together with its
 * registration data. The action class is empty, so its behaviour comes from RetargetableAction.
 * The metadata only controls how the host shows the command: under the TM window category, on the
 * editor view's command bar.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions
{
    class RetargetableEditCurrentTranslationUnitActionInfo : IActionMetaData
    {
        #region IActionMetaData Members

        public string Id
        {
            get
            {
                // This is the host's key for the command. It drops the "Retargetable" part of the
                // class name, so any lookup has to use this string.
                return "EditCurrentTranslationUnitAction";
            }

        }

        public string Text
        {
            get
            {
                return StringResources.EditCurrentTranslationUnitAction_Name;
            }
        }
        public string TooltipText
        {
            get
            {
                return StringResources.EditCurrentTranslationUnitAction_Description;
            }
        }

        public Icon Icon
        {
            get
            {
                // The icon reuses the InsertTerm image resource rather than an image named for
                // this command.
                return ImageResources.InsertTerm;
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

        public Type ActionType => typeof(RetargetableEditCurrentTranslationUnitAction);

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();

        public ActionSize Size => ActionSize.SmallOnly;

        #endregion
    }


    /// <summary>
    /// The default binding is a single function key. Because CanChangeShortcut returns true, users
    /// can rebind it.
    /// </summary>
    [ShortcutAttribute(Keys.F2)]
    class RetargetableEditCurrentTranslationUnitAction : RetargetableAction
    {

    }
}
