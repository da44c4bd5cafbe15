/*
 * Declares a command that creates a new translation memory based on the translation memory
 * language direction selected in the manager. It also declares metadata that places a large button
 * in the TranslationMemoryManagerView container. The base class is given the studio window and the
 * management service, and supplies SelectedManagementObject typed as a language direction
 * management object. Execute passes that object to CreateTranslationMemory.
 */
using System;
using System.ComponentModel.Composition;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces;
using System.Drawing;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    internal class NewTranslationMemoryFromAction2MetaData : IActionMetaData
    {
        public string Id => "NewTranslationMemoryFromAction2";
        /// <summary>
        /// The text and tooltip reuse the NewTranslationMemoryFromAction resources, so both
        /// commands show the same labels.
        /// </summary>
        public string Text => StringResources.NewTranslationMemoryFromAction_Text;
        public string TooltipText => StringResources.NewTranslationMemoryFromAction_ToolTip;
        public Icon Icon => ImageResources.NewTranslationMemoryAction;
        public ActionSize Size => ActionSize.Large;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.DynamicContainer;
        public string TargetCommandBarSiteId => "TranslationMemoryManagerView";
        public string Category => StringResources.Category_TMManagement;
        /// <summary>
        /// Users cannot reassign the shortcut for this command.
        /// </summary>
        public bool CanChangeShortcut => false;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(NewTranslationMemoryFromAction2);
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }

    internal class NewTranslationMemoryFromAction2 : AbstractSelectedManagementObjectAction<ITranslationMemoryLanguageDirectionManagementObject>
    {
        private readonly ITranslationMemoryManagementService _translationMemoryManagementService;

        [ImportingConstructor]
        public NewTranslationMemoryFromAction2(IStudioWindow studioWindow, ITranslationMemoryManagementService translationMemoryManagementService)
            : base(studioWindow, translationMemoryManagementService)
        {
            // The service is also kept in this class because Execute calls it directly.
            _translationMemoryManagementService = translationMemoryManagementService;
        }

        public override void Execute()
        {
            // SelectedManagementObject comes from the base class; what it holds when nothing is
            // selected is decided there.
            _translationMemoryManagementService.CreateTranslationMemory(SelectedManagementObject);
        }
    }
}
