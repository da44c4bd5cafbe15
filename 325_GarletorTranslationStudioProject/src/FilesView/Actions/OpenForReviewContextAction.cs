/*
 * Puts a context-menu copy of OpenForReviewAction on the FilesView site and ties its Enabled flag
 * to a SelectedEditableTranslatableFileCondition. OnInit builds that condition from the event
 * aggregator and the window's service context. It then copies the condition's current value into
 * Enabled and subscribes, so each later ValueChanged copies the value again. Base initialisation
 * runs only after this wiring is done.
 */
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Conditions;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Actions
{
    [Action(Id = "OpenForReviewContextAction", Name = "OpenForReviewContext_Name", Description = "OpenForReview_Description"
        , Icon = "OpenForReview", TargetCommandBarSiteType = PluginTargetCommandBarSiteType.ContextMenu, TargetCommandBarSiteId = "FilesView"
        , Category = "Category_Files", VisibleToUsers = false)]
    internal class OpenForReviewContextAction : OpenForReviewAction
    {
        private readonly IStudioWindow _studioWindow;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Created in OnInit rather than in the constructor, so it is null until initialisation
        /// runs.
        /// </summary>
        private SelectedEditableTranslatableFileCondition _condition;

        /// <summary>
        /// Keeps its own references to the window and aggregator because OnInit needs them to build
        /// the condition.
        /// </summary>
        public OpenForReviewContextAction(IOpenFileExecuterFactory openFileExecuterProvider, IStudioWindow studioWindow
            , IEventAggregator eventAggregator)
            : base(openFileExecuterProvider, studioWindow, eventAggregator)
        {
            _studioWindow = studioWindow;
            _eventAggregator = eventAggregator;
        }

        protected override void OnInit()
        {
            _condition = new SelectedEditableTranslatableFileCondition(_eventAggregator) { ServiceContext = _studioWindow.ServiceContext };
            _condition.ValueChanged += _condition_ValueChanged;
            Enabled = _condition.Value;

            base.OnInit();
        }

        /// <summary>
        /// Ignores its argument and rereads the field, which holds the same condition it subscribed
        /// to.
        /// </summary>
        private void _condition_ValueChanged(ICondition condition)
        {
            Enabled = _condition.Value;
        }
    }
}
