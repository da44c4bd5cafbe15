/*
 * Metadata for the show-whitespace toggle. It gives a large item with its own icon, text and
 * tooltip from string resources, and a control placement on the editor view site. Besides that
 * site it adds one ribbon location in the home ribbon's formatting group.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    internal class ShowWhitespaceCharactersActionInfo : IActionMetaData
    {
        public string Id => nameof(ShowWhitespaceCharactersAction);

        public string Text => StringResources.ShowWhitespaceCharactersAction_Name;

        public string TooltipText => StringResources.ShowWhitespaceCharactersAction_Description;

        /// <summary>
        /// Unlike the selection actions, this one has an image, which suits its large ribbon size.
        /// </summary>
        public Icon Icon => ImageResources.Showwhitespace;

        public ActionSize Size => ActionSize.Large;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Control;

        public string TargetCommandBarSiteId => EditorSiteIds.EditorView;
        public string Category => StringResources.Category_Editor;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(ShowWhitespaceCharactersAction);

        public IEnumerable<IActionLocation> Locations
        {
            get 
            {
                // A new list is built on every get, so callers never share or change one instance.
                return new List<IActionLocation>
                {
                    new RibbonGroupLocation
                    {
                        // Ribbon path made of the ribbon id and group id split by a slash.
                        // InsertAfter places the button after the item with id "SmallCaps".
                        Path = "TranslationStudio.HomeRibbon/FormattingRibbonGroup",
                        InsertAfter = "SmallCaps"
                    }
                };
            } 
        }
    }
}
