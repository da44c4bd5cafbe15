/*
 * Adds a FilesView context-menu variant of OpenForSignOffAction whose Enabled flag mirrors a
 * SelectedEditableTranslatableFileCondition. During OnInit the condition is built with the event
 * aggregator and the window's service context. Its value is copied into Enabled once, and the copy
 * is repeated on every ValueChanged. The inherited initialisation is called last.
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
    [Action(Id = "OpenForSignOffContextAction", Name = "OpenForSignOffContext_Name", Description = "OpenForSignOff_Description"
        , Icon = "OpenForSignOff", TargetCommandBarSiteType = PluginTargetCommandBarSiteType.ContextMenu, TargetCommandBarSiteId = "FilesView"
        , Category = "Category_Files", VisibleToUsers = false)]
    internal class OpenForSignOffContextAction : OpenForSignOffAction
    {
        private readonly IStudioWindow _studioWindow;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Stays null until OnInit creates it, since it is not built in the constructor.
        /// </summary>
        private SelectedEditableTranslatableFileCondition _condition;

        /// <summary>
        /// The window and aggregator are stored here as well as passed on, because OnInit uses them
        /// to construct the condition.
        /// </summary>
        public OpenForSignOffContextAction(IOpenFileExecuterFactory openFileExecuterProvider, IStudioWindow studioWindow
            , IEventAggregator eventAggregator)
            : base(openFileExecuterProvider, studioWindow,eventAggregator)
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
        /// Reads the field instead of the passed condition; both refer to the same object.
        /// </summary>
        private void _condition_ValueChanged(ICondition condition)
        {
            Enabled = _condition.Value;
        }
    }
}
