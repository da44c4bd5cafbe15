/*
 * Base for the markup display-mode actions. Each subclass fixes one MarkupDisplayMode through Init
 * and, on Execute, calls ExecuteAction. ExecuteAction pushes that mode into the active
 * side-by-side editor, the editor display preferences and the selection popup, then publishes a
 * MarkupDisplayModeChangedEvent. The static CurrentViewMode is shared by every subclass and
 * records the mode last applied, while ViewMode is each instance's own mode.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Implementation.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor.Views.History;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.TrackChanges
{
    public class TrackChangesMarkupAction : AbstractActiveDocumentEditingViewAction
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IEditorPreferences _editorPreferences;
        private readonly ITrackChangesSelectViewModePopup _popup;
        protected internal MarkupDisplayMode ViewMode { get; private set; }
        /// <summary>
        /// Static, so every mode action reads one value; each constructor call on any subclass sets
        /// it back to IncludeMarkup.
        /// </summary>
        protected static MarkupDisplayMode CurrentViewMode { get; private set; }

        public TrackChangesMarkupAction(string id, string text, IEditorService editorService, IEventAggregator eventAggregator, IEditorPreferences editorPreferences, ITrackChangesSelectViewModePopup popup)
            : base(id, text, editorService)
        {
            CurrentViewMode = MarkupDisplayMode.IncludeMarkup;
            _eventAggregator = eventAggregator;
            _editorPreferences = editorPreferences;
            _popup = popup;
        }
        /// <summary>
        /// Called from each subclass constructor to fix the mode this instance applies, then
        /// refreshes the action through UpdateAction.
        /// </summary>
        protected void Init(MarkupDisplayMode viewMode)
        {
            Style = ActionStyle.Default;
            ViewMode = viewMode;
            UpdateAction();
        }

        protected SideBySideDocumentEditingView SideBySideDocumentEditingView
        {
            get { return ActiveEditingView as SideBySideDocumentEditingView; }
        }

        /// <summary>
        /// Enablement tests the interface, but SideBySideDocumentEditingView casts to the concrete
        /// class, so an enabled action can still find that property null, and ExecuteAction then
        /// returns without doing anything.
        /// </summary>
        protected override bool IsActionEnabled()
        {
            return base.IsActionEnabled() && ActiveEditingView is ISideBySideDocumentEditingView;
        }

        protected override void OnActiveViewChanged()
        {
            base.OnActiveViewChanged();
            if(SideBySideDocumentEditingView != null)
            {
                var current = SideBySideDocumentEditingView.SideBySideEditor.ShowTrackedChanges;
                // On a view switch, only the action whose mode matches what the new editor already
                // shows marks itself selected in the popup.
                if(current == ViewMode)
                {
                    _popup.SelectAction(this);
                }
            }
        }
        /// <summary>
        /// hideTextTooltips is false for NoMarkup and ShowMarkup and true for ShowOriginal.
        /// CurrentViewMode is updated before the event is published, so handlers see the new shared
        /// mode.
        /// </summary>
        protected void ExecuteAction(bool hideTextTooltips)
        {
            if(SideBySideDocumentEditingView == null)
            {
                return;
            }
            _popup.SelectAction(this);
            SideBySideDocumentEditingView.SideBySideEditor.ShowTrackedChanges = ViewMode;
            // The display settings keep whether the changes' markup is shown (the edit controls paint it only then).
            _editorPreferences.EditorDisplaySettings.StandardEditControlDisplaySettings.ShowTrackedChanges = ViewMode == MarkupDisplayMode.IncludeMarkup;
            SideBySideDocumentEditingView.SideBySideEditor.HideTextTooltips = hideTextTooltips;
            CurrentViewMode = ViewMode;
            _eventAggregator.Publish(new MarkupDisplayModeChangedEvent(ViewMode));
        }

        public override void Execute()
        {
        }
    }
}
