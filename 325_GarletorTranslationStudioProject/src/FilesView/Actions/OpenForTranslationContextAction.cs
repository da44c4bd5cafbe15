/*
 * Exposes OpenForTranslationAction in the FilesView context menu at the 56-pixel (XL_56) size and
 * drives its Enabled flag from a SelectedEditableTranslatableFileCondition. OnInit creates the
 * condition with the aggregator and the window's service context. It takes the condition's present
 * value into Enabled and subscribes so that any change is copied across. Base initialisation
 * follows only after that.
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
    [Action(Id = "OpenForTranslationContextAction", Name = "OpenForTranslation_ContextName", Description = "OpenForTranslation_Description"
        , Icon = "OpenForTranslation", TargetCommandBarSiteType = PluginTargetCommandBarSiteType.ContextMenu, TargetCommandBarSiteId = "FilesView"
        , Category = "Category_Files", Size = ActionSize.XL_56, VisibleToUsers = false)]
    internal class OpenForTranslationContextAction : OpenForTranslationAction
    {
        private readonly IStudioWindow _studioWindow;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Assigned in OnInit, not in the constructor, so it is null before initialisation.
        /// </summary>
        private SelectedEditableTranslatableFileCondition _condition;

        /// <summary>
        /// Holds the window and aggregator locally so OnInit can create the condition from them.
        /// </summary>
        public OpenForTranslationContextAction(IOpenFileExecuterFactory openFileExecuterProvider, IStudioWindow studioWindow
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
        /// Uses the field rather than the argument; both point to the one condition subscribed in
        /// OnInit.
        /// </summary>
        private void _condition_ValueChanged(ICondition condition)
        {
            Enabled = _condition.Value;
        }
    }
}
