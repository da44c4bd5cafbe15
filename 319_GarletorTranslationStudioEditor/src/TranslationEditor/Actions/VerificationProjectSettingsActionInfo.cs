/*
 * Describes the command that leads to the verification project settings: its Id, label, Small
 * size, EditorView command bar site, project management category and
 * VerificationProjectSettingsAction as the type to create.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    class VerificationProjectSettingsActionInfo : IActionMetaData
    {
        #region IActionMetaData Members

        public string Id
        {
            get
            {
                // The Id is spelled exactly as written here, as are the label resource names; code
                // that looks the command up by Id must use this string verbatim.
                return "VerficationProjectSettingsAction";
            }
        }

        public string Text
        {
            get
            {
                return StringResources.VerficationProjectSettingsAction_Name;
            }
        }

        public string TooltipText
        {
            get
            {
                // The tooltip repeats the command name resource.
                return StringResources.VerficationProjectSettingsAction_Name;
            }
        }

        public Icon Icon
        {
            get
            {
                // The command has no icon; consumers of this metadata get null here.
                return null;
            }
        }

        public ActionSize Size
        {
            get
            {
                return ActionSize.Small;
            }
        }

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType
        {
            get
            {
                return PluginTargetCommandBarSiteType.ViewPart;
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
                return StringResources.Category_ProjectManagement;
            }
        }

        public bool CanChangeShortcut
        {
            get
            {
                return true;
            }
        }

        public bool VisibleToUsers
        {
            get { return true; }
        }

        /// <summary>
        /// Links this metadata to the action class, so renaming either side must keep the two in
        /// step.
        /// </summary>
        public Type ActionType
        {
            get
            {
                return typeof(VerificationProjectSettingsAction);
            }
        }

        public IEnumerable<IActionLocation> Locations
        {
            // A new empty array on each read: no extra placement locations are declared.
            get { return new IActionLocation[0]; }
        }

        #endregion
    }
}
