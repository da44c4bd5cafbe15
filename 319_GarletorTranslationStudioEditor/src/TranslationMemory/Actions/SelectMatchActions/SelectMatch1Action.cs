/*
 * Registers the first select-match command for the translation memory view part.
 * SelectMatch1ActionInfo describes how the host lists the command, which has no icon. The action
 * itself only passes the number 1 and the editor service to AbstractSelectMatchNAction, where all
 * of its behaviour lives.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions.SelectMatchActions
{
    #region Action index informations

    class SelectMatch1ActionInfo : IActionMetaData
    {
        #region IActionMetaData Members

        public string Id
        {
            get
            {
                // This is the host key for the command. The 1 in the id lines up with the 1 passed
                // to the base constructor below.
                return "SelectMatch1Action";
            }

        }

        public string Text
        {
            get
            {
                return StringResources.SelectMatch1Action_Name;
            }
        }
        public string TooltipText
        {
            get
            {
                return StringResources.SelectMatch1Action_Description;
            }
        }

        public Icon Icon
        {
            get
            {
                // A null icon leaves the command without an image.
                return null;
            }
        }

        public ActionSize Size
        {
            get
            {
                return ActionSize.SmallOnly;
            }
        }

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType
        {
            get
            {
                return PluginTargetCommandBarSiteType.DockableWindow;
            }
        }

        public string TargetCommandBarSiteId
        {
            get
            {
                // Ties the command to the translation memory view part's command bar.
                return "EditorView.TranslationMemoryViewPart";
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

        public Type ActionType => typeof(SelectMatch1Action);

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();


        #endregion
    }

    #endregion

    #region Action implementation

    /// <summary>
    /// The default shortcut is built by OR-ing key flags into one value. Users can rebind it, since
    /// CanChangeShortcut returns true.
    /// </summary>
    [ShortcutAttribute(Keys.Space | Keys.Control | Keys.LButton | Keys.ShiftKey)]
    class SelectMatch1Action : AbstractSelectMatchNAction
    {
        #region Constructor

        /// <summary>
        /// The base class receives the number 1 and decides what it means. The action adds nothing
        /// beyond this argument.
        /// </summary>
        public SelectMatch1Action(IEditorService editorService)
            : base(1, editorService)
        {
        }

        #endregion
    }

    #endregion
}
