/*
 * Registers a concordance window command, bound by default to F3 with Alt, that switches the
 * window's search type. Unlike the history commands, its enabled state follows the window's own
 * toggle-state flag. OnInit copies the current flag and then mirrors each value raised by
 * SearchTypeToggleStateChanged. Execute hands the actual switch to the window.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions
{
    class ToggleConcordanceSearchTypeActionInfo : IActionMetaData
    {
        #region IActionMetaData Members

        public string Id
        {
            get
            {
                // The id is prefixed with the view part name, unlike the ids of the history
                // commands above.
                return "ConcordanceSearchViewPart_ToggleConcordanceSearchTypeAction";
            }

        }

        public string Text
        {
            get
            {
                return StringResources.ToggleConcordanceSearchTypeAction_Name;
            }
        }
        public string TooltipText
        {
            get
            {
                return StringResources.ToggleConcordanceSearchTypeAction_Description;
            }
        }

        public Icon Icon
        {
            get
            {
                // No icon is supplied for this command.
                return null;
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

        public Type ActionType => typeof(ToggleConcordanceSearchTypeAction);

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
                return "EditorView.ConcordanceSearchViewPart";
            }
        }

        public string Category
        {
            get
            {
                return StringResources.Category_Editor_TMWindow;                
            }
        }

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();

        public ActionSize Size => ActionSize.SmallOnly;

        #endregion
    }


    [ShortcutAttribute(Keys.F3 | Keys.Alt)]
    class ToggleConcordanceSearchTypeAction : AbstractAction
    {
        /// <summary>
        /// Assigned in OnInit and used both by Execute and by the toggle-state handler.
        /// </summary>
        private IConcordanceSearchWindow _concordanceWindow;
        private readonly IEditorService _editorService;

        public ToggleConcordanceSearchTypeAction(IEditorService editorService)
        {
            Enabled = false;
            _editorService = editorService;
        }

        protected override void OnInit()
        {
            _concordanceWindow = _editorService.ConcordanceSearchWindow;
            // The handler is a lambda, so it cannot later be removed with -= by reference.
            // Whatever value the event passes becomes Enabled directly.
            _concordanceWindow.SearchTypeToggleStateChanged += t =>
            {
                Enabled = t;
            };
            // Reads the flag right after subscribing so that Enabled is correct before the first
            // change event. Otherwise it would keep the false set in the constructor.
            Enabled = _concordanceWindow.SearchTypeToggleState;
        }

        public override void Execute()
        {
            _concordanceWindow.ToggleSearchType();
        }
    }
}
