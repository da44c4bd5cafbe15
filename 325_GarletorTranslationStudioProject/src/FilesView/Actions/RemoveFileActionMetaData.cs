/*
 * Pairs the metadata for the remove-files command on the "FilesView" main command bar with the
 * action it names. The action's enabled state follows a condition on whether the selected files
 * can be removed. Running the action removes nothing itself. It publishes an event holding the
 * condition's current file set through the event aggregator, so whatever subscribes to that event
 * does the removal.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Common.Files.Events;
using Garletor.TranslationStudio.ProjectManagement.Conditions.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Actions
{
    internal class RemoveFileActionMetaData : IActionMetaData
    {
        public string Id =>
            $"FilesView_FileListViewPart_RemoveFilesAction";

        public string Text => StringResources.RemoveFilesAction_Name;

        public string TooltipText => StringResources.RemoveFilesAction_Description;

        public Icon Icon => ImageResources.RemoveFilesAction_Icon;

        public ActionSize Size => ActionSize.ImageAndText;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.MainCommandBar;

        public string TargetCommandBarSiteId => "FilesView";

        public string Category => StringResources.Category_Files;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(RemoveFileAction);

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }

    [LicensedFeature("AllowProjectCreation")]
    internal class RemoveFileAction : AbstractAction
    {
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Serves two roles: it gates Enabled and it supplies the files that Execute sends.
        /// </summary>
        private readonly ISelectedFilesAreRemovableCondition _condition;

        public RemoveFileAction(ISelectedFilesAreRemovableCondition condition, IEventAggregator eventAggregator)
        {
            _condition = condition;
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// The handler is subscribed before Value is read, so the enabled state starts out correct
        /// and also follows every later change.
        /// </summary>
        protected override void OnInit()
        {
            _condition.ValueChanged += _condition_ValueChanged;
            Enabled = _condition.Value;
            base.OnInit();
        }

        /// <summary>
        /// Ignores the condition argument and rereads the injected condition, which is the only one
        /// this action subscribes to.
        /// </summary>
        private void _condition_ValueChanged(ICondition condition)
        {
            Enabled = _condition.Value;
        }

        public override void Execute()
        {
            // The file set is read at execution time, so it reflects the selection when the
            // command runs, not when it was enabled.
            _eventAggregator.Publish(new RemoveSelectedFilesEvent(_condition.Files));
        }
    }
}
